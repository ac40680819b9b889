/*
 * Serves as the result shape for several User_WorkFlow_View_LogMethod queries, and each query
 * fills only the properties it reads while the rest stay null. GetSPInfo fills the properties
 * ending in 1 and BQ. GetView fills the order key, title, order creation date, notes, files, flow
 * name and creator name. GetGTCountInfo fills the order key, title, notes, CreateDate and
 * UserInfoName.
 */
namespace WorkFlowDAL.User_WorkFlow_View_LogClass
{
    public class User_WorkFlow_View_LogEntity
    {
        private string user_WorkFlow_Order_ID;

        public string User_WorkFlow_Order_ID
        {
            get { return user_WorkFlow_Order_ID; }
            set { user_WorkFlow_Order_ID = value; }
        }

        private string user_WorkFlow_View_TitleInfo;

        public string User_WorkFlow_View_TitleInfo
        {
            get { return user_WorkFlow_View_TitleInfo; }
            set { user_WorkFlow_View_TitleInfo = value; }
        }

        private string workFlowViewXMLName;

        public string WorkFlowViewXMLName
        {
            get { return workFlowViewXMLName; }
            set { workFlowViewXMLName = value; }
        }

        private string userInfoName;

        public string UserInfoName
        {
            get { return userInfoName; }
            set { userInfoName = value; }
        }

        /// <summary>
        /// This holds the order's creation time, while CreateDate holds a message's time. The
        /// method that fills either one writes it as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        private string user_WorkFlow_View_CreateDate;

        public string User_WorkFlow_View_CreateDate
        {
            get { return user_WorkFlow_View_CreateDate; }
            set { user_WorkFlow_View_CreateDate = value; }
        }

        private string notes;

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        private string fileUploadInfo;

        public string FileUploadInfo
        {
            get { return fileUploadInfo; }
            set { fileUploadInfo = value; }
        }

        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        private string bQ;

        public string BQ
        {
            get { return bQ; }
            set { bQ = value; }
        }

        /// <summary>
        /// LoginAccount1, Other1, TheOrder1 and WorkFlowViewXMLId1 correspond one-for-one to the
        /// LoginAccount, Other, TheOrder and WorkFlowViewXMLId parameters of
        /// Add_User_WorkFlow_View_Log.
        /// </summary>
        private string loginAccount1;

        public string LoginAccount1
        {
            get { return loginAccount1; }
            set { loginAccount1 = value; }
        }

        private string other1;

        public string Other1
        {
            get { return other1; }
            set { other1 = value; }
        }

        private string theOrder1;

        public string TheOrder1
        {
            get { return theOrder1; }
            set { theOrder1 = value; }
        }

        private string workFlowViewXMLId1;

        public string WorkFlowViewXMLId1
        {
            get { return workFlowViewXMLId1; }
            set { workFlowViewXMLId1 = value; }
        }
    }
}
