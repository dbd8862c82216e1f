// Stand-in for Prime31's GoogleSkuInfo (a store product's details). src only passes lists of it
// along and reads no member; the store stand-in never returns any.
namespace Prime31
{
    public class GoogleSkuInfo
    {
    }
}
