/*
 * Holds one row's values in four string properties, Id, Name, MS and WorkFlowViewXML_Name, each
 * with a backing field and no checks, so a property that is never set stays null.
 */
namespace WorkFlowDAL.WorkFlowGroup_InfoClass
{
    public class WorkFlowGroup_InfoEntity
    {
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

        private string mS;

        public string MS
        {
            get { return mS; }
            set { mS = value; }
        }

        private string workFlowViewXML_Name;

        public string WorkFlowViewXML_Name
        {
            get { return workFlowViewXML_Name; }
            set { workFlowViewXML_Name = value; }
        }
    }
}
