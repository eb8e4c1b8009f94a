using MelveNia.Collections;

namespace MelveNia.InteropServices
{
    #region enum

    /// <summary>
    /// Dll内の指定された情報を取得するGetVersionAPIの結果
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    static public class HRESULT
    {
        /// <summary>
        /// 成功(操作正常終了)
        /// </summary>
        public const int S_OK = 0;

        /// <summary>
        /// 成功だが情報が得られなかった
        /// </summary>
        public const int S_FALSE = 1;
    }

    /// <summary>
    /// CommonControlにおけるStyle情報
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    static public class CommonControlStyle
    {
        /// <summary>親ウィンドウの上辺に配置する</summary>
        public const uint TOP = 0x0001;

        /// <summary>垂直方向に移動しない</summary>
        public const uint NOMOVEY = 0x0002;

        /// <summary>親ウィンドウの下辺に配置する</summary>
        public const uint BOTTOM = 0x0003;

        /// <summary>サイズを変更しない</summary>
        public const uint NORESIZE = 0x0004;

        /// <summary>親ウィンドウに合わせた位置の調整を行わない</summary>
        public const uint NOPARENTALIGN = 0x0008;

        /// <summary>ユーザーによるカスタマイズを可能にする</summary>
        public const uint ADJUSTABLE = 0x0020;

        /// <summary>上端の区切り線を描画しない</summary>
        public const uint NODIVIDER = 0x0040;

        /// <summary>縦方向に表示する</summary>
        public const uint VERT = 0x0080;

        /// <summary>親ウィンドウの左辺に縦方向で配置する</summary>
        public const uint LEFT = 0x0081;

        /// <summary>親ウィンドウの右辺に縦方向で配置する</summary>
        public const uint RIGHT = 0x0083;

        /// <summary>水平方向に移動しない</summary>
        public const uint NOMOVEX = 0x0082;
    }

    #endregion
}
