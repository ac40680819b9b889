/*
 * Holds fourteen string values behind get/set properties, with no logic of its own. Each property
 * reads and writes only its own private field, so any value, including null or an empty string, is
 * kept exactly as given and never checked against the others.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using COADAL.Common;

namespace WorkFlowDAL.CPClass
{
    public class CPEntity
    {
        /// <summary>
        /// Every backing field is a string, so a property read before it is set returns null rather
        /// than an empty string.
        /// </summary>
        private string id;
        private string cPFL;
        private string cPMC;
        private string cPBM;
        private string xH;
        private string dW;
        private string aQKCL;
        private string gYSMC;
        private string zL;
        private string dJ;
        private string jYCJJ;
        private string cBJ;
        private string mS;
        private string createDate;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string CPFL
        {
            get { return cPFL; }
            set { cPFL = value; }
        }
        public string CPMC
        {
            get { return cPMC; }
            set { cPMC = value; }
        }
        public string CPBM
        {
            get { return cPBM; }
            set { cPBM = value; }
        }
        public string XH
        {
            get { return xH; }
            set { xH = value; }
        }
        public string DW
        {
            get { return dW; }
            set { dW = value; }
        }
        public string AQKCL
        {
            get { return aQKCL; }
            set { aQKCL = value; }
        }
        public string GYSMC
        {
            get { return gYSMC; }
            set { gYSMC = value; }
        }
        public string ZL
        {
            get { return zL; }
            set { zL = value; }
        }
        public string DJ
        {
            get { return dJ; }
            set { dJ = value; }
        }
        public string JYCJJ
        {
            get { return jYCJJ; }
            set { jYCJJ = value; }
        }
        public string CBJ
        {
            get { return cBJ; }
            set { cBJ = value; }
        }
        public string MS
        {
            get { return mS; }
            set { mS = value; }
        }
        /// <summary>
        /// CreateDate is text rather than a DateTime, so its format is whatever the caller
        /// supplies, and comparing or sorting two values compares strings rather than dates.
        /// </summary>
        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }
	}
}
