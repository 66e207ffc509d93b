// Stand-in for the host application's messages between modules.
namespace PELVOVANCareToolkit.PubSub
{
    public class CommandLineParametersXME
    {
        public string[] CommandLineParameters { get; set; }
    }

    /// <summary>
    /// One piece of software, for the history.
    /// </summary>
    public class SoftwareDataXME
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }
    }

    public class SystemTuneupXME
    {
        public string EventTarget { get; set; }

        public int Options { get; set; }
    }
}
