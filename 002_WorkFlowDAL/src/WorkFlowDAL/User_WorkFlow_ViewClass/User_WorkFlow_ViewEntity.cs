/*
 * Holds one workflow order as string properties with no checks or conversion. It keeps the order
 * key, its title, notes, upload info, creator, date and state, together with the flow's display
 * name.
 */
namespace WorkFlowDAL.User_WorkFlow_ViewClass
{
    public class User_WorkFlow_ViewEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// This must match User_WorkFlow_View.User_WorkFlow_Order_ID exactly, because the log,
        /// message and print queries all join on that column.
        /// </summary>
        private string user_WorkFlow_Order_ID;

        public string User_WorkFlow_Order_ID
        {
            get { return user_WorkFlow_Order_ID; }
            set { user_WorkFlow_Order_ID = value; }
        }

        private string user_WorkFlow_Order_ID1;

        public string User_WorkFlow_Order_ID1
        {
            get { return user_WorkFlow_Order_ID1; }
            set { user_WorkFlow_Order_ID1 = value; }
        }

        private string titleInfo;

        public string TitleInfo
        {
            get { return titleInfo; }
            set { titleInfo = value; }
        }

        /// <summary>
        /// This is a name, not an id. The log queries get it by looking up WorkFlowViewXML.Name
        /// from the view's WorkFlowViewXMLId.
        /// </summary>
        private string workFlowViewXMLName;

        public string WorkFlowViewXMLName
        {
            get { return workFlowViewXMLName; }
            set { workFlowViewXMLName = value; }
        }

        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        private string state;

        public string State
        {
            get { return state; }
            set { state = value; }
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
    }
}
