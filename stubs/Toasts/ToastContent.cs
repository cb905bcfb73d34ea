// Stand-in for the toast builder of Microsoft.Toolkit.Uwp.Notifications, which needs the Windows
// SDK contracts that are not served here. Called members only; GetContent writes the toast in the
// XML of the Windows toast schema.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public class ToastContent
    {
        public string Launch { get; set; }

        public ToastVisual Visual { get; set; }

        public string GetContent()
        {
            var toast = new XElement("toast", Visual?.ToXml());
            if (Launch != null)
                toast.SetAttributeValue("launch", Launch);
            return toast.ToString(SaveOptions.DisableFormatting);
        }
    }

    public class ToastVisual
    {
        public ToastBindingGeneric BindingGeneric { get; set; }

        internal XElement ToXml() => new XElement("visual", BindingGeneric?.ToXml());
    }

    public class ToastBindingGeneric
    {
        public IList<AdaptiveText> Children { get; } = new List<AdaptiveText>();

        public ToastGenericAppLogo AppLogoOverride { get; set; }

        internal XElement ToXml() => new XElement("binding", new XAttribute("template", "ToastGeneric"),
            Children.Select(text => text.ToXml()),
            AppLogoOverride == null ? null : new XElement("image", new XAttribute("placement", "appLogoOverride"), new XAttribute("src", AppLogoOverride.Source)));
    }

    public class AdaptiveText
    {
        public string Text { get; set; }

        public AdaptiveTextStyle HintStyle { get; set; }

        internal XElement ToXml() => new XElement("text",
            HintStyle == AdaptiveTextStyle.Default ? null : new XAttribute("hint-style", HintStyle.ToString().ToLowerInvariant()), Text);
    }

    public enum AdaptiveTextStyle
    {
        Default,
        Title
    }

    public class ToastGenericAppLogo
    {
        public string Source { get; set; }
    }
}
