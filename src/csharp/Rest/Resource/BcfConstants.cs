/*
 * Version texts of the REST side and the file name of locally saved REST objects.
 */
namespace weldavik.format.external.bcf.csharp.Rest.Resource
{
    public static class BcfConstants
    {
        public const string BCFVERSION21 = "2.1";
        public const string BCFVERSION30 = "3.0";
        public const string LOCALFILECONFIG = "local.json";
    }
}
