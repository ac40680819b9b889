/*
 * Holds one FL row as text, with the Id, FLName and FLType properties filled by FLMethod.Get from
 * the columns of the same names.
 */
namespace WorkFlowDAL.FLClass
{
    public class FLEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        private string fLName;

        public string FLName
        {
            get { return fLName; }
            set { fLName = value; }
        }
        private string fLType;

        public string FLType
        {
            get { return fLType; }
            set { fLType = value; }
        }
    }
}
