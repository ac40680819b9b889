/*
 * Carries two strings as a plain data object: an order identifier and a packed string of list
 * entry values, each kept through a get/set property.
 */
namespace WorkFlowDAL.WorkFlowViewList_LJXValueClass
{
   public  class WorkFlowViewList_LJXValueEntity
    {
        #region 订单ID
        private string user_WorkFlow_Order_ID;
        public string  User_WorkFlow_Order_ID
        {
            get { return user_WorkFlow_Order_ID; }

            set { user_WorkFlow_Order_ID = value; }
        }
        #endregion

        #region 设计流程表单中列表 录入项 的集合  （数据包）
        private string lJXValues;

        /// <summary>
        /// 设计流程表单中列表 录入项 的集合  （数据包）
        /// </summary>
        public string LJXValues
        {
            get { return lJXValues; }
            // The setter stores the value as given, with no parsing or checks, so null or empty
            // strings pass through unchanged.
            set { lJXValues = value; }
        }
        #endregion
    }
}
