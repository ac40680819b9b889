/*
 * Holds one row's values in six string properties, each with a backing field and no checks, so an
 * unset property stays null. Id and WorkFlowViewListId are separate values, and TheOrder is kept
 * as text rather than as a number.
 */
namespace WorkFlowDAL.WorkFlowViewListClass
{
    public class WorkFlowViewListEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string workFlowViewListId;

        public string WorkFlowViewListId
        {
            get { return workFlowViewListId; }
            set { workFlowViewListId = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string other;

        public string Other
        {
            get { return other; }
            set { other = value; }
        }

        private string theOrder;

        public string TheOrder
        {
            get { return theOrder; }
            set { theOrder = value; }
        }

        private string lJXValues;

        public string LJXValues
        {
            get { return lJXValues; }
            set { lJXValues = value; }
        }
    }
}
