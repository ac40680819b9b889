/*
 * Holds one XSJH row as sixteen string properties, each with a backing field and no checks, filled
 * by XSJHMethod. Dates and JE stay text, as the reader's ToString gives them. What some properties
 * hold depends on the query. GetAll copies the stored columns and leaves GX null. GetList and
 * GetGX replace KHMC, LXR, KHLY, XSJD and FZR with looked-up names and set GX.
 */
namespace WorkFlowDAL.XSJHClass
{
    public class XSJHEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string xSJHMC;

        public string XSJHMC
        {
            get { return xSJHMC; }
            set { xSJHMC = value; }
        }
        /// <summary>
        /// Stored as a Customer id; it holds the customer's name only after a list query, and ""
        /// when no customer matches.
        /// </summary>
        private string kHMC;

        public string KHMC
        {
            get { return kHMC; }
            set { kHMC = value; }
        }
        private string lXR;

        public string LXR
        {
            get { return lXR; }
            set { lXR = value; }
        }
        private string yJCJRQ;

        public string YJCJRQ
        {
            get { return yJCJRQ; }
            set { yJCJRQ = value; }
        }
        private string lX;

        public string LX
        {
            get { return lX; }
            set { lX = value; }
        }
        private string xYB;

        public string XYB
        {
            get { return xYB; }
            set { xYB = value; }
        }
        private string kHLY;

        public string KHLY
        {
            get { return kHLY; }
            set { kHLY = value; }
        }
        private string xSJD;

        public string XSJD
        {
            get { return xSJD; }
            set { xSJD = value; }
        }
        /// <summary>
        /// Stored as a login account; list queries turn it into the matching UserInfo Name.
        /// </summary>
        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }
        private string kNX;

        public string KNX
        {
            get { return kNX; }
            set { kNX = value; }
        }
        private string jE;

        public string JE
        {
            get { return jE; }
            set { jE = value; }
        }
        private string yXHD;

        public string YXHD
        {
            get { return yXHD; }
            set { yXHD = value; }
        }
        private string jDMS;

        public string JDMS
        {
            get { return jDMS; }
            set { jDMS = value; }
        }
        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        /// <summary>
        /// Set only by the list queries. It is "是" when a matching Customer_GX row of type 销售机会 has
        /// a non-empty GXR, otherwise "". GetAll leaves it null.
        /// </summary>
        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
        }
    }
}
