/*
 * A string-only row shape for Customer_LXR; what its properties hold depends on which query filled
 * them.
 */
namespace WorkFlowDAL.Customer_LXRClass
{
    public class Customer_LXREntity
    {
        /// <summary>
        /// Filled by every Customer_LXRMethod read.
        /// </summary>
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string xM;

        public string XM
        {
            get { return xM; }
            set { xM = value; }
        }
        private string cH;

        public string CH
        {
            get { return cH; }
            set { cH = value; }
        }
        private string yWM;

        public string YWM
        {
            get { return yWM; }
            set { yWM = value; }
        }
        private string zWBM;

        public string ZWBM
        {
            get { return zWBM; }
            set { zWBM = value; }
        }
        /// <summary>
        /// Holds the stored customer id when filled by GetAll or GetLXR, but the customer's KHMC
        /// name when filled by the list queries.
        /// </summary>
        private string kHMC;

        public string KHMC
        {
            get { return kHMC; }
            set { kHMC = value; }
        }
        private string bGDH;

        public string BGDH
        {
            get { return bGDH; }
            set { bGDH = value; }
        }
        private string sJ;

        public string SJ
        {
            get { return sJ; }
            set { sJ = value; }
        }
        private string cZ;

        public string CZ
        {
            get { return cZ; }
            set { cZ = value; }
        }
        private string email;

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// Holds an FL id from GetAll and the FL name from the list queries.
        /// </summary>
        private string kHLY;

        public string KHLY
        {
            get { return kHLY; }
            set { kHLY = value; }
        }
        private string sYLXR;

        public string SYLXR
        {
            get { return sYLXR; }
            set { sYLXR = value; }
        }
        /// <summary>
        /// Holds a login account from GetAll and the user's Name from the list queries.
        /// </summary>
        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }
        private string jTDH;

        public string JTDH
        {
            get { return jTDH; }
            set { jTDH = value; }
        }
        private string qQ;

        public string QQ
        {
            get { return qQ; }
            set { qQ = value; }
        }
        private string mS;

        public string MS
        {
            get { return mS; }
            set { mS = value; }
        }
        /// <summary>
        /// The reader's DateTime is turned into text with ToString, so its format follows the
        /// current culture.
        /// </summary>
        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
        /// <summary>
        /// Set only by the list queries: "是" when a GXR is recorded for this contact in
        /// Customer_GX, otherwise "".
        /// </summary>
        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
        }
    }
}
