/*
 * Holds string values under seven get/set properties, each reading and writing its own private
 * field with no checks or conversion, so null and empty strings pass through unchanged.
 */
namespace WorkFlowDAL.Customer_KHRWJHClass
{
    /// <summary>
    /// Six of the property names match the columns that Customer_KHRWJH_KH_ZYMethod.Add inserts;
    /// FZR is the one that insert does not take.
    /// </summary>
    public class Customer_KHRWJH_KHEntity
    {
        private string kH;

        public string KH
        {
            get { return kH; }
            set { kH = value; }
        }

        private string rows;

        public string Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        private string jD;

        public string JD
        {
            get { return jD; }
            set { jD = value; }
        }

        private string statues;

        public string Statues
        {
            get { return statues; }
            set { statues = value; }
        }

        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }

        private string zYTo;

        public string ZYTo
        {
            get { return zYTo; }
            set { zYTo = value; }
        }

        private string zYUser;

        public string ZYUser
        {
            get { return zYUser; }
            set { zYUser = value; }
        }
    }
}
