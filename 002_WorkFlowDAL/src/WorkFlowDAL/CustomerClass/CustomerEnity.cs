/*
 * Carries thirty-nine string values for one customer record as plain get/set properties, each
 * backed by its own private field. Nothing here converts, validates, defaults or cross-checks a
 * value, so the object holds exactly what was last assigned. Any rules about required fields,
 * formats or allowed values therefore live with whoever fills or reads it.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using COADAL.Common;

namespace WorkFlowDAL.CustomerClass
{
    public class CustomerEnity
    {
        /// <summary>
        /// Every field is a string and starts as null, so a property read before it is set returns
        /// null, not "". Values that look numeric still compare and sort as text, so "9" orders
        /// after "10".
        /// </summary>
        private string gX;
        private string city;
        private string yYE;
        private string kHCP;
        private string id;
        private string kHMC;
        private string kHBH;
        private string wZ;
        private string sJDW;
        private string yGRS;
        private string kHLY;
        private string kHJB;
        private string kHZT;
        private string hY;
        private string gSXZ;
        private string lX;
        private string fZR;
        private string rDKH;
        private string rD;
        private string rDFL;
        private string rDSM;
        private string wW;
        private string sYLXR;
        private string sJ;
        private string dH;
        private string qQ;
        private string cZ;
        private string qTDH;
        private string email;
        private string gJ;
        private string sF;
        private string cS;
        private string dZ;
        private string yX;
        private string zFFS;
        private string kHYH;
        private string bZ;
        private string lXCS;

        /// <summary>
        /// GX
        /// </summary>
        public string GX
        {
            get { return gX; }
            // Setters overwrite the field with no check and no notification, so the last
            // assignment wins and every holder of the same reference sees the change.
            set { gX = value; }
        }
        /// <summary>
        /// City
        /// </summary>
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        /// <summary>
        /// YYE
        /// </summary>
        public string YYE
        {
            get { return yYE; }
            set { yYE = value; }
        }
        /// <summary>
        /// KHCP
        /// </summary>
        public string KHCP
        {
            get { return kHCP; }
            set { kHCP = value; }
        }
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            // Id is text, so two ids are equal only when their strings match exactly: "01" and "1"
            // are different ids here.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// KHMC
        /// </summary>
        public string KHMC
        {
            get { return kHMC; }
            set { kHMC = value; }
        }
        /// <summary>
        /// KHBH
        /// </summary>
        public string KHBH
        {
            get { return kHBH; }
            set { kHBH = value; }
        }
        /// <summary>
        /// WZ
        /// </summary>
        public string WZ
        {
            get { return wZ; }
            set { wZ = value; }
        }
        /// <summary>
        /// SJDW
        /// </summary>
        public string SJDW
        {
            get { return sJDW; }
            set { sJDW = value; }
        }
        /// <summary>
        /// YGRS
        /// </summary>
        public string YGRS
        {
            get { return yGRS; }
            set { yGRS = value; }
        }
        /// <summary>
        /// KHLY
        /// </summary>
        public string KHLY
        {
            get { return kHLY; }
            set { kHLY = value; }
        }
        /// <summary>
        /// KHJB
        /// </summary>
        public string KHJB
        {
            get { return kHJB; }
            set { kHJB = value; }
        }
        /// <summary>
        /// KHZT
        /// </summary>
        public string KHZT
        {
            get { return kHZT; }
            set { kHZT = value; }
        }
        /// <summary>
        /// HY
        /// </summary>
        public string HY
        {
            get { return hY; }
            set { hY = value; }
        }
        /// <summary>
        /// GSXZ
        /// </summary>
        public string GSXZ
        {
            get { return gSXZ; }
            set { gSXZ = value; }
        }
        /// <summary>
        /// LX
        /// </summary>
        public string LX
        {
            get { return lX; }
            set { lX = value; }
        }
        /// <summary>
        /// FZR
        /// </summary>
        public string FZR
        {
            get { return fZR; }
            set { fZR = value; }
        }
        /// <summary>
        /// RDKH
        /// </summary>
        public string RDKH
        {
            get { return rDKH; }
            set { rDKH = value; }
        }
        /// <summary>
        /// RD
        /// </summary>
        public string RD
        {
            get { return rD; }
            set { rD = value; }
        }
        /// <summary>
        /// RDFL
        /// </summary>
        public string RDFL
        {
            get { return rDFL; }
            set { rDFL = value; }
        }
        /// <summary>
        /// RDSM
        /// </summary>
        public string RDSM
        {
            get { return rDSM; }
            set { rDSM = value; }
        }
        /// <summary>
        /// WW
        /// </summary>
        public string WW
        {
            get { return wW; }
            set { wW = value; }
        }
        /// <summary>
        /// SYLXR
        /// </summary>
        public string SYLXR
        {
            get { return sYLXR; }
            set { sYLXR = value; }
        }
        /// <summary>
        /// SJ
        /// </summary>
        public string SJ
        {
            get { return sJ; }
            set { sJ = value; }
        }
        /// <summary>
        /// DH
        /// </summary>
        public string DH
        {
            get { return dH; }
            set { dH = value; }
        }
        /// <summary>
        /// QQ
        /// </summary>
        public string QQ
        {
            get { return qQ; }
            set { qQ = value; }
        }
        /// <summary>
        /// CZ
        /// </summary>
        public string CZ
        {
            get { return cZ; }
            set { cZ = value; }
        }
        /// <summary>
        /// QTDH
        /// </summary>
        public string QTDH
        {
            get { return qTDH; }
            set { qTDH = value; }
        }
        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            // Any string is accepted, so a malformed address or null passes through unchanged.
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// GJ
        /// </summary>
        public string GJ
        {
            get { return gJ; }
            set { gJ = value; }
        }
        /// <summary>
        /// SF
        /// </summary>
        public string SF
        {
            get { return sF; }
            set { sF = value; }
        }
        /// <summary>
        /// CS
        /// </summary>
        public string CS
        {
            get { return cS; }
            set { cS = value; }
        }
        /// <summary>
        /// DZ
        /// </summary>
        public string DZ
        {
            get { return dZ; }
            set { dZ = value; }
        }
        /// <summary>
        /// YX
        /// </summary>
        public string YX
        {
            get { return yX; }
            set { yX = value; }
        }
        /// <summary>
        /// ZFFS
        /// </summary>
        public string ZFFS
        {
            get { return zFFS; }
            set { zFFS = value; }
        }
        /// <summary>
        /// KHYH
        /// </summary>
        public string KHYH
        {
            get { return kHYH; }
            set { kHYH = value; }
        }
        /// <summary>
        /// BZ
        /// </summary>
        public string BZ
        {
            get { return bZ; }
            set { bZ = value; }
        }
        /// <summary>
        /// LXCS
        /// </summary>
        public string LXCS
        {
            get { return lXCS; }
            set { lXCS = value; }
        }
        /// <summary>
        /// This field is declared apart from the others, but where it sits does not change
        /// behaviour; like the rest it is a null string until set.
        /// </summary>
        private string createDate;
        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
	}
}
