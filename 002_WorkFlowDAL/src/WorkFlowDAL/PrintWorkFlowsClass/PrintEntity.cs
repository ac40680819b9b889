/*
 * Holds one row of print data for a workflow order, as filled by PrintMethod.GetCenter. TitleInfo,
 * Notes, FileUploadInfo and CreateDate come from User_WorkFlow_View, and CreateName comes from the
 * creator's UserInfo.Name.
 */
namespace WorkFlowDAL.PrintWorkFlowsClass
{
    public class PrintEntity
    {
        private string titleInfo;

        public string TitleInfo
        {
            get { return titleInfo; }
            set { titleInfo = value; }
        }

        private string createName;

        public string CreateName
        {
            get { return createName; }
            set { createName = value; }
        }

        private string createDate;

        public string CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        private string notes;

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        private string fileUploadInfo;

        public string FileUploadInfo
        {
            get { return fileUploadInfo; }
            set { fileUploadInfo = value; }
        }
    }
}
