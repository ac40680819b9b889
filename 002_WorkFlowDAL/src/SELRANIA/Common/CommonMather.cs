namespace SELRANIA.Common
{
    public static class CommonMather
    {
        public static string SafetyStr(string value)
        {
            return COADAL.Common.CommonMather.SafetyStr(value);
        }
    }
}
