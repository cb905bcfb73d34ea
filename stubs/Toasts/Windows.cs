// Stand-in for the WinRT toast types (Windows.Data.Xml.Dom, Windows.UI.Notifications) that .NET
// Framework programs take from the Windows SDK contracts, not served here. Called members only.
// The toast system of Windows is a host facility: this notifier prints each toast that it is asked
// to show, as one line of its texts, on the standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Data.Xml.Dom
{
    public sealed class XmlDocument
    {
        private readonly System.Xml.XmlDocument _document = new System.Xml.XmlDocument();

        public void LoadXml(string xml) => _document.LoadXml(xml);

        internal IEnumerable<string> Texts => _document.GetElementsByTagName("text").Cast<System.Xml.XmlNode>().Select(text => text.InnerText);
    }
}

namespace Windows.UI.Notifications
{
    using Windows.Data.Xml.Dom;

    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        internal XmlDocument Content { get; }
    }

    public sealed class ToastNotifier
    {
        private readonly string _applicationId;

        internal ToastNotifier(string applicationId)
        {
            _applicationId = applicationId;
        }

        public void Show(ToastNotification notification)
        {
            Console.WriteLine($"Toast of {_applicationId}: {string.Join(" | ", notification.Content.Texts)}");
        }
    }
}
