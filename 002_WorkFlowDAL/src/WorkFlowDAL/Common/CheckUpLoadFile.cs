/*
 * Blocks dangerous uploads by file extension. Callers pass the extension and get true when the
 * upload must be refused.
 */
namespace WorkFlowDAL.Common
{
    public class CheckUpLoadFile
    {
        #region 检查禁止上传的文件类型
        /// <summary>
        /// The match is exact and case-sensitive and has no leading dot: "exe" is blocked, but
        /// ".exe" and "EXE" fall through to false.
        /// </summary>
        public static bool Check(string FileExtension)
        {
            switch (FileExtension)
            {
                case "exe":
                case "php":
                case "htm":
                case "html":
                case "asp":
                case "aspx":
                case "ashx":
                case "asmx":
                case "bat":
                case "cs":
                case "dll":
                case "pdb":
                case "ocx":
                case "js":
                    return true;
            }
            return false;
        }
        #endregion
    }
}
