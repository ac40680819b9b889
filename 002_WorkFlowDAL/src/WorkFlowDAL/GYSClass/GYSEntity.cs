/*
 * Holds one GYS row as text, its Id and GYSMC, as read by GYSMethod.
 */
namespace WorkFlowDAL.GYSClass
{
    public class GYSEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string gYSMC;

        public string GYSMC
        {
            get { return gYSMC; }
            set { gYSMC = value; }
        }
    }
}
