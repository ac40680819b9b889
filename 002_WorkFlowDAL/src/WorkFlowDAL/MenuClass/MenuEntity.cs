/*
 * Carries one menu entry as five string properties, each a private field behind a plain get and
 * set with no checks. Any value, null included, is stored and returned unchanged. Nothing in this
 * type touches the database.
 */
namespace WorkFlowDAL.MenuClass
{
    public class MenuEntity
    {
        private string id;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        private string menuName;

        public string MenuName
        {
            get { return menuName; }
            set { menuName = value; }
        }

        private string menuPath;

        public string MenuPath
        {
            get { return menuPath; }
            set { menuPath = value; }
        }

        private string iconInfo;

        public string IconInfo
        {
            get { return iconInfo; }
            set { iconInfo = value; }
        }

        private string windowId;

        public string WindowId
        {
            get { return windowId; }
            set { windowId = value; }
        }
    }
}
