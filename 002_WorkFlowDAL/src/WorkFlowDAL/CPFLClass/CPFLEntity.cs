/*
 * Holds one row of the CPFL table as read by CPFLMathod: its Id and Name, both kept as strings.
 */
namespace WorkFlowDAL.CPFLClass
{
    public class CPFLEntity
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
    }
}
