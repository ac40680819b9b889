/*
 * Carries one CustomerJNR row between CustomerJNRMethod and its callers. Every property is a
 * string over a private backing field with no checks, so null is the default and any text is
 * accepted. Which properties are filled depends on the query: GetJNRTX puts display names in FZR,
 * KH, LXR and JNRLX and the raw ids in LXRId and KHId; GetList and GetGX set GX to "" or '是';
 * GetAll leaves LXRId, KHId and GX unset. No method in CustomerJNRMethod sets CreateDate.
 */
namespace WorkFlowDAL.CustomerJNRClass
{
   public  class CustomerJNREntity
    {
        /// <summary>
        /// Filled only by GetJNRTX, from the LXR column read before the name lookup replaced it.
        /// </summary>
        private string lXRId;

        public string LXRId
        {
            get { return lXRId; }
            set { lXRId = value; }
        }
        private string kHId;

        public string KHId
        {
            get { return kHId; }
            set { kHId = value; }
        }

        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
        }
        private string tXRQ;

        public string TXRQ
        {
            get { return tXRQ; }
            set { tXRQ = value; }
        }
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string zT;

        public string ZT
        {
            get { return zT; }
            set { zT = value; }
        }
        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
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
        private string jNRLX;

        public string JNRLX
        {
            get { return jNRLX; }
            set { jNRLX = value; }
        }
        private string rLLX;

        public string RLLX
        {
            get { return rLLX; }
            set { rLLX = value; }
        }
        private string jNR;

        public string JNR
        {
            get { return jNR; }
            set { jNR = value; }
        }
        private string bZ;

        public string BZ
        {
            get { return bZ; }
            set { bZ = value; }
        }
        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
    }
}
