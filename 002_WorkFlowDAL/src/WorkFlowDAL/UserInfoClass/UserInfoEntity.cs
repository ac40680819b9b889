/*
 * Holds one user record as text with no checks. BM and ZW sit beside DepartmentName and
 * PostionName, the same pairing of stored value and joined name that EmployeeMethod.Get builds for
 * employees.
 */
namespace WorkFlowDAL.UserInfoClass
{
    public class UserInfoEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// LoginAccount, not Id, is the value the workflow queries match against
        /// User_WorkFlow_View.UserId and User_WorkFlow_View_Log.SPUserId.
        /// </summary>
        private string loginAccount;

        public string LoginAccount
        {
            get { return loginAccount; }
            set { loginAccount = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string xB;

        public string XB
        {
            get { return xB; }
            set { xB = value; }
        }

        private string bM;

        public string BM
        {
            get { return bM; }
            set { bM = value; }
        }

        private string zW;

        public string ZW
        {
            get { return zW; }
            set { zW = value; }
        }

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

        private string state;

        public string State
        {
            get { return state; }
            set { state = value; }
        }

        private string bQ;

        public string BQ
        {
            get { return bQ; }
            set { bQ = value; }
        }

        /// <summary>
        /// In the queries shown, WorkFlowQZGroup rows point at users through UserId = UserInfo.Id,
        /// so this is the reverse link kept on the user side.
        /// </summary>
        private string workFlowQZGroupId;

        public string WorkFlowQZGroupId
        {
            get { return workFlowQZGroupId; }
            set { workFlowQZGroupId = value; }
        }
    }
}
