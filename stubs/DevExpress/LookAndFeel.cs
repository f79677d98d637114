// Part of the DevExpress stand-in: look-and-feel and skin types; they only store values (skins are not drawn).
using System.Drawing;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    public enum ActiveLookAndFeelStyle { Flat, Skin }

    /// <summary>Skin settings; stored only.</summary>
    public class UserLookAndFeel : Skins.ISkinProvider
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);

        public UserLookAndFeel(object owner)
        {
        }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        public ActiveLookAndFeelStyle ActiveStyle
        {
            get { return ActiveLookAndFeelStyle.Skin; }
        }

        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return this; }
        }

        public string SkinName { get; set; }

        public void Assign(UserLookAndFeel source)
        {
            this.SkinName = source.SkinName;
        }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;

    public interface ISkinProvider
    {
    }

    /// <summary>A skin; colours pass through unchanged.</summary>
    public class Skin
    {
        public Color TranslateColor(Color color)
        {
            return color;
        }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            return new Skin();
        }
    }

    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();

        public static SkinManager Default
        {
            get { return defaultManager; }
        }

        public static void EnableFormSkins()
        {
        }

        public void RegisterAssembly(Assembly assembly)
        {
        }
    }

    public class SkinGroupObjectPainter : ObjectPainter
    {
        public SkinGroupObjectPainter(GroupControl owner, ISkinProvider provider)
        {
        }

        protected virtual void UpdateRectanglesByConstraints(GroupObjectInfoArgs info, Size caption, Size margins)
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The custom skin; only its assembly is named.</summary>
    public class VlmSkin
    {
    }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class NativeVista
    {
        public static bool IsCompositionEnabled()
        {
            return true;
        }
    }
}
