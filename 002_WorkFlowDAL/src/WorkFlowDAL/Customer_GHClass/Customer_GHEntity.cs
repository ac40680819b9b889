/*
 * Holds one Customer_GH record as thirteen string properties, each a plain get and set over a
 * private field. No conversion or validation happens here: every property starts as null, and
 * values such as CreateDate keep whatever text the caller assigns, so any format is decided by the
 * code that fills the object.
 */
namespace WorkFlowDAL.Customer_GHClass
{
   /// <summary>
   /// Equals and GetHashCode are not overridden, so two instances with the same values are still
   /// different objects.
   /// </summary>
   public  class Customer_GHEntity
    {
        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
        }
        private string gHZT;

        public string GHZT
        {
            get { return gHZT; }
            set { gHZT = value; }
        }
        private string gHRQ;

        public string GHRQ
        {
            get { return gHRQ; }
            set { gHRQ = value; }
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
        private string zXR;

        public string ZXR
        {
            get { return zXR; }
            set { zXR = value; }
        }
        private string gHLX;

        public string GHLX
        {
            get { return gHLX; }
            set { gHLX = value; }
        }
        private string gHNR;

        public string GHNR
        {
            get { return gHNR; }
            set { gHNR = value; }
        }
        private string kHFK;

        public string KHFK
        {
            get { return kHFK; }
            set { kHFK = value; }
        }
        private string mSXX;

        public string MSXX
        {
            get { return mSXX; }
            set { mSXX = value; }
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
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
