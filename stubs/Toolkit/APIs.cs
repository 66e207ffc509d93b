// Stand-in for the host application's history categories.
namespace PELVOVANCareToolkit.APIs
{
    public enum HistoryCategory
    {
        Software,
        Driver
    }
}
