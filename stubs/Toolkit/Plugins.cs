// Stand-in for the host application's plug-in contract: the host initializes every exported IModuleInit.
namespace PELVOVANCareToolkit.Plugins
{
    public interface IModuleInit
    {
        void Initialize();

        void ConfigureLocalization();

        bool IsInitialized { get; set; }

        bool IsPublished { get; set; }
    }
}
