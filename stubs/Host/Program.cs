// Stand-in for the application that loads the History plug-in: it composes the plug-in, opens the
// admin host and hands on its own command line, and does no more.
using System;
using System.ComponentModel.Composition.Hosting;
using HistoryBL;
using PELVOVANCareToolkit.App;
using PELVOVANCareToolkit.Plugins;
using PELVOVANCareToolkit.PubSub;

namespace Host
{
    public class Program
    {
        /// <summary>
        /// Composes the assemblies in the program's own folder and initializes every module.
        /// </summary>
        public static CompositionContainer Start()
        {
            CompositionContainer container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            AppCore.ApplicationService = new ApplicationService(container);
            foreach (IModuleInit module in container.GetExportedValues<IModuleInit>())
                module.Initialize();
            container.GetExportedValue<UpdateHistory>().HistoryChanged += (sender, args) => Console.WriteLine("History changed: " + args.Type + " " + args.Id);
            return container;
        }

        public static void Main(string[] args)
        {
            Start();
            new HistoryManagerVCAdminHost().Open();
            CrossModuleCommunication<CommandLineParametersXME>.Publish(new CommandLineParametersXME { CommandLineParameters = args });
        }
    }
}
