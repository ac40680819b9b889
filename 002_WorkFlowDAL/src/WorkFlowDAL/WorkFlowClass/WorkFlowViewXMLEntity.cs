/*
 * Carries one workflow definition as six string properties over private fields. There is no
 * parsing: ViewXML holds its markup as plain text, and every property stays null until set.
 */
namespace WorkFlowDAL.WorkFlowClass
{
   public  class WorkFlowViewXMLEntity
    {
        private string theFrom;

        public string TheFrom
        {
            get { return theFrom; }
            set { theFrom = value; }
        }

        private string mS;

        public string MS
        {
            get { return mS; }
            set { mS = value; }
        }

        /// <summary>
        /// Stored exactly as given; nothing here splits or checks it.
        /// </summary>
        private string statuesInfo;

        public string StatuesInfo
        {
            get { return statuesInfo; }
            set { statuesInfo = value; }
        }
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string viewXML;

        public string ViewXML
        {
            get { return viewXML; }
            set { viewXML = value; }
        }
    }
}
