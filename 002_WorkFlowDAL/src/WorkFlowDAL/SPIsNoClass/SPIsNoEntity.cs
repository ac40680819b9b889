/*
 * Groups twelve string properties for one record tied to a workflow order. Each is a private field
 * behind a plain get and set with no checks or conversion, so CreateDate and SpDate hold whatever
 * text the filler supplies.
 */
namespace WorkFlowDAL.SPIsNoClass
{
    public class SPIsNoEntity
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string notes;

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        private string createUserName;

        public string CreateUserName
        {
            get { return createUserName; }
            set { createUserName = value; }
        }

        private string hS;

        public string HS
        {
            get { return hS; }
            set { hS = value; }
        }

        /// <summary>
        /// Department and position are kept only as names here, with no id fields beside them.
        /// </summary>
        private string departmentName;

        public string DepartmentName
        {
            get { return departmentName; }
            set { departmentName = value; }
        }

        private string postionName;

        public string PostionName
        {
            get { return postionName; }
            set { postionName = value; }
        }

        private string spDate;

        public string SpDate
        {
            get { return spDate; }
            set { spDate = value; }
        }

        private string spNote;

        public string SpNote
        {
            get { return spNote; }
            set { spNote = value; }
        }

        private string upLoadFiles;

        public string UpLoadFiles
        {
            get { return upLoadFiles; }
            set { upLoadFiles = value; }
        }

        /// <summary>
        /// User_WorkFlow_Order_ID is the key that the log, message and print queries in this layer
        /// use to tie rows to one order.
        /// </summary>
        private string user_WorkFlow_Order_ID;

        public string User_WorkFlow_Order_ID
        {
            get { return user_WorkFlow_Order_ID; }
            set { user_WorkFlow_Order_ID = value; }
        }

        private string userInfoName;

        public string UserInfoName
        {
            get { return userInfoName; }
            set { userInfoName = value; }
        }
    }
}
