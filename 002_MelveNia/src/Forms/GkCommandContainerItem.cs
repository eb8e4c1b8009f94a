/*
 * Exposes the control hosted by a container command item under its concrete type TControl. Each
 * constructor hands the parent collection and control to the non-generic base, filling in
 * Keys.None or -1 where an overload omits the hotkey or image index, and the typed Control
 * property reads the base's InnerControl back through a cast.
 */
namespace MelveNia.Forms
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// コントロールを内蔵するコマンドアイテムを表すクラスです。
    /// </summary>
    [ComVisible(false)]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public abstract class GkCommandContainerItem<TControl> : GkCommandContainerItem
        where TControl : System.Windows.Forms.Control
    {
        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control)
            : base(parent, control)
        {
        }

        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text)
            : base(parent, control, text)
        {
        }

        /// <summary>
        /// Forwards -1 as the image index because this overload takes no image argument.
        /// </summary>
        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text, Keys hotkey)
            : base(parent, control, text, hotkey, -1)
        {
        }

        /// <summary>
        /// Keys.None is forwarded because this overload takes no hotkey.
        /// </summary>
        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text, int imageIndex)
            : base(parent, control, text, Keys.None, imageIndex)
        {
        }

        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text, string imageKey)
            : base(parent, control, text, Keys.None, imageKey)
        {
        }

        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text, Keys hotkey, int imageIndex)
            : base(parent, control, text, hotkey, imageIndex)
        {
        }

        public GkCommandContainerItem(
            GkCommandBar.GkCommandItemCollection parent, TControl control,
            string text, Keys hotkey, string imageKey)
            : base(parent, control, text, hotkey, imageKey)
        {
        }

        /// <summary>
        /// 内蔵するコントロールです。
        /// </summary>
        [Description("内蔵するコントロールです。")]
        [Category("動作")]
        public virtual TControl Control
        {
            // The as cast yields null instead of throwing when InnerControl is null or not a
            // TControl, so callers must allow for null.
            get { return base.InnerControl as TControl; }
        }

        /// <summary>
        /// By the Windows Forms ShouldSerialize naming pattern, returning false keeps the designer
        /// from writing Control into generated code; the control comes in through the constructor
        /// instead.
        /// </summary>
        private bool ShouldSerializeControl()
        {
            return false;
        }
    }
}
