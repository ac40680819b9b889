/*
 * A string Id and Name pair with plain get/set properties and no checks.
 */
namespace WorkFlowDAL.DQClass
{
    public class GJ_SF_SQEntity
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
