/*
 * Holds one LXJL record as fifteen string properties, each a plain get and set over a private
 * field. Nothing is parsed or checked, so every property starts as null and keeps the exact text
 * assigned, CreateDate included.
 */
namespace WorkFlowDAL.Customer_LXJLClass
{
   /// <summary>
   /// Equals and GetHashCode are not overridden, so instances compare by reference even when all
   /// fifteen values match.
   /// </summary>
   public  class LXJLEntity
    {
        /// <summary>
        /// A plain string; nothing in the class limits it to particular values.
        /// </summary>
        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
        }
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string kH;

        public string KH
        {
            get { return kH; }
            set { kH = value; }
        }
        private string lXR;

        public string LXR
        {
            get { return lXR; }
            set { lXR = value; }
        }
        private string zT;

        public string ZT
        {
            get { return zT; }
            set { zT = value; }
        }
        private string lXLX;

        public string LXLX
        {
            get { return lXLX; }
            set { lXLX = value; }
        }
        private string lXSJ;

        public string LXSJ
        {
            get { return lXSJ; }
            set { lXSJ = value; }
        }

        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }
        private string xSJD;

        public string XSJD
        {
            get { return xSJD; }
            set { xSJD = value; }
        }
        private string kHZT;

        public string KHZT
        {
            get { return kHZT; }
            set { kHZT = value; }
        }
        private string xCHFRQ;

        public string XCHFRQ
        {
            get { return xCHFRQ; }
            set { xCHFRQ = value; }
        }
        private string xSJH;

        public string XSJH
        {
            get { return xSJH; }
            set { xSJH = value; }
        }
        private string nR;

        public string NR
        {
            get { return nR; }
            set { nR = value; }
        }

        private string createUser;

        public string CreateUser
        {
            get { return createUser; }
            set { createUser = value; }
        }
        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
    }
}
