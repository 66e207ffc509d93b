// Stand-in for the host application's utilities: its version, its folders and its XML cursor.
using System;
using System.IO;
using System.Xml;

namespace PELVOVANCare.Utilities.VCUtilities
{
    public class VCCommonFunc
    {
        public static readonly VCCommonFunc Instance = new VCCommonFunc();

        /// <summary>
        /// The version of this assembly, standing for the application's.
        /// </summary>
        public string GetVersion()
        {
            return typeof(VCCommonFunc).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// This machine has no admin service to start.
        /// </summary>
        public bool OpenVCAdminServic()
        {
            return false;
        }
    }

    /// <summary>
    /// The folders and files of the program, in its own folder.
    /// </summary>
    public static class VCPathManager
    {
        public static string HddDiagnosticsReportFolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports") + Path.DirectorySeparatorChar; }
        }

        public static string RescueFolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rescue") + Path.DirectorySeparatorChar; }
        }

        public static string HistoryFilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History.xml"); }
        }
    }

    /// <summary>
    /// A cursor over an XML document; a move returns whether it moved and stays put when it can't.
    /// </summary>
    public class XMLWrapper
    {
        private readonly XmlDocument _document = new XmlDocument();
        private XmlNode _current;

        public void LoadXmlFile(string path)
        {
            _document.Load(path);
            _current = _document;
        }

        public bool FirstChild2()
        {
            return MoveToElement(_current.FirstChild, null);
        }

        public bool FindChild2(string name)
        {
            return MoveToElement(_current.FirstChild, name);
        }

        public bool NextSibling2()
        {
            return MoveToElement(_current.NextSibling, null);
        }

        public bool GetRoot2()
        {
            return MoveToElement(_document.DocumentElement, null);
        }

        public string GetAttrValue(string name)
        {
            return ((XmlElement)_current).GetAttribute(name);
        }

        public void UpdateAttribute(string name, string value)
        {
            ((XmlElement)_current).SetAttribute(name, value);
        }

        public void SaveXml(string path)
        {
            _document.Save(path);
        }

        /// <summary>
        /// Moves to the first element from node on among its siblings, of that name where one is given.
        /// </summary>
        private bool MoveToElement(XmlNode node, string name)
        {
            for (; node != null; node = node.NextSibling)
            {
                if (node.NodeType == XmlNodeType.Element && (name == null || node.Name == name))
                {
                    _current = node;
                    return true;
                }
            }
            return false;
        }
    }
}
