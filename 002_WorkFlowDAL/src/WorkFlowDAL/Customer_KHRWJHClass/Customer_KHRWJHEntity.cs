/*
 * Holds one record as twelve string properties. Each is a plain get/set over a private field with
 * no checks, defaults or conversion, so an unset property reads as null. Every value, CreateDate
 * included, is carried as text, so any parsing or validation must happen wherever the values are
 * used.
 */
namespace WorkFlowDAL.Customer_KHRWJHClass
{
    public class Customer_KHRWJHEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string cKKId;

        public string CKKId
        {
            get { return cKKId; }
            set { cKKId = value; }
        }

        private string kHId;

        public string KHId
        {
            get { return kHId; }
            set { kHId = value; }
        }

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

        private string zT;

        public string ZT
        {
            get { return zT; }
            set { zT = value; }
        }

        private string nR;

        public string NR
        {
            get { return nR; }
            set { nR = value; }
        }

        private string fZR;

        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }

        private string statues;

        public string Statues
        {
            get { return statues; }
            set { statues = value; }
        }

        /// <summary>
        /// GX is a plain string here. The list readers in CustomerMethod and Customer_GHMethod put
        /// either the fixed marker string or "" into their GX property, but nothing in this class
        /// enforces that.
        /// </summary>
        private string gX;

        public string GX
        {
            get { return gX; }
            set { gX = value; }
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
