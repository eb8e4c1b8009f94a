using System;
using System.IO.Compression;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace MelveNia
{
    /// <summary>
    /// ROT (Running Object Table) を操作するクラスです。
    /// </summary>
    [ComVisible(false)]
    public sealed class ROTHelper : IDisposable
    {
        /// <summary>
        /// Set only after ReleaseHandle returns. If Revoke throws, it stays false and a later
        /// Dispose tries again.
        /// </summary>
        private bool _disposing = false;
        /// <summary>
        /// Cookie returned by IRunningObjectTable.Register; IsInvalid treats 0 as no registration.
        /// </summary>
        private int _handle = 0;

        #region CreateBindCtx

        /// <summary>
        /// IBindCtx 接続ポイントを含む IBindCtx インターフェイスのインスタンスを作成します。 
        /// </summary>
        /// <param name="reserved">予約済み。</param>
        /// <param name="bc">IBindCtx 接続のポインタ。</param>
        /// <returns>IBindCtx 接続</returns>
        [DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern int CreateBindCtx(uint reserved, out IBindCtx bc);

        #endregion

        #region CreateItemMoniker

        /// <summary>
        /// アイテム モニカを作成します。 
        /// </summary>
        /// <param name="delimiter">プレフィックス文字列の後に指定する区切り記号へのポインタ。 指定された区切り記号が、オブジェクトの表示名の範囲付け記号として使用されます。 
        ///  特殊記号 "!" が使用された場合、それに続く名前はすべてローカルに解釈されます。 区切り記号が NULL の場合、単一の区切り記号 "!" が使用されます。</param>
        /// <param name="objectName">コンテナ内のオブジェクトの名前へのポインタ。 名前は NULL で終端される文字列でなければなりません。</param>
        /// <param name="moniker">IBindCtx 接続のポインタ。</param>
        [DllImport("Ole32.Dll", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = true)]
        private static extern int CreateItemMoniker(
           [MarshalAs(UnmanagedType.LPWStr)] string delimiter,
           [MarshalAs(UnmanagedType.LPWStr)] string objectName,
           out IMoniker moniker);

        #endregion

        #region CLSIDFromProgID

        /// <summary>
        /// CLSIDFromProgIDEx 機能は、レジストリ エントリに基づく文字列プログ ID またはバージョン独立のプログ ID から、指定されたクラスの CLSID 値を返します。 
        /// </summary>
        /// <param name="progID">文字列プログ ID が含まれる OLECHAR 文字列へのポインタ。</param>
        /// <param name="clsid">CLSIDFromProgID が指定されたプログ ID に関連付けられている CLSID 値を受け取る場所へのポインタ。</param>
        [DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Unicode, PreserveSig = false)]
        private static extern void CLSIDFromProgIDEx([MarshalAs(UnmanagedType.LPWStr)] string progID, out Guid clsid);

        /// <summary>
        /// CLSIDFromProgID 関数は、レジストリ エントリに基づいて、文字列プログ ID に対応する CLSID を検索します。
        /// </summary>
        /// <param name="progID">文字列プログ ID が含まれる OLECHAR 文字列へのポインタ。</param>
        /// <param name="clsid">CLSIDFromProgID が指定されたプログ ID に関連付けられている CLSID 値を受け取る場所へのポインタ。</param>
        [DllImport("ole32.dll", ExactSpelling = true, CharSet = CharSet.Unicode, PreserveSig = false)]
        private static extern void CLSIDFromProgID([MarshalAs(UnmanagedType.LPWStr)] string progID, out Guid clsid);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ROT 上のオブジェクトへのハンドルをラップしたクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="handle">ROT 上のオブジェクトへのハンドル</param>
        private ROTHelper(int handle)
        {
            // Each instance owns exactly one ROT registration and gives it up in Dispose.
            this._handle = handle;
        }

        #endregion

        #region クラスの静的メソッド

        #region Dispose

        /// <summary>
        /// 使用されている全てのリソースを破棄します。
        /// </summary>
        public void Dispose()
        {
            if (!this._disposing)
            {
                this.ReleaseHandle();
                this._disposing = true;
                GC.SuppressFinalize(this);
            }
        }

        #endregion

        #region IsInvalid

        /// <summary>
        /// ハンドルが無効か判定します。
        /// </summary>
        /// <returns>
        /// ハンドルが無効なら true、
        /// そうでなければ false を返します。
        /// </returns>
        public bool IsInvalid
        {
            get { return this._handle == 0; }
        }

        #endregion

        #region RegisterObject

        /// <summary>
        /// 8.3 形式のプログ ID を指定して、オブジェクトを ROT 上に登録します。
        /// </summary>
        /// <param name="activeX">登録する ActiveX オブジェクト</param>
        /// <returns>ROT 上のオブジェクトへのハンドルをラップしたクラスのインスタンス</returns>
        public static ROTHelper RegisterObject(Object activeX)
        {
            // ProgIdAttribute から8.3 形式のプログ ID を取得する
            string progId = "";
            // Same search as GetProgIdAttribute: the first ProgIdAttribute declared on the runtime
            // type itself is used, and inherited attributes are ignored.
            System.Type type = activeX.GetType();
            Object[] objs = type.GetCustomAttributes(false);
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is ProgIdAttribute)
                {
                    progId = ((ProgIdAttribute)objs[i]).Value;
                    break;
                }
            }

            return ROTHelper.RegisterObject(activeX, progId);
        }

        /// <summary>
        /// 指定された8.3 形式のプログ ID でオブジェクトを ROT 上に登録します。
        /// </summary>
        /// <param name="activeX">登録する ActiveX オブジェクト</param>
        /// <param name="progId">登録するオブジェクトの8.3 形式のプログ ID</param>
        /// <returns>ROT 上のオブジェクトへのハンドルをラップしたクラスのインスタンス</returns>
        public static ROTHelper RegisterObject(Object activeX, String progId)
        {
            ROTHelper result = null;

            Guid guid = Marshal.GenerateGuidForType(activeX.GetType());
            IBindCtx bindCtx = null;
            IRunningObjectTable rot = null;
            IMoniker moniker = null;

            #region COM オブジェクトへの参照を解除

            // Marks the try as a constrained execution region, so the finally that releases the
            // COM references is prepared ahead of time.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // BindCtx を取得
                ROTHelper.CreateBindCtx(0, out bindCtx);

                // ROT を取得
                bindCtx.GetRunningObjectTable(out rot);

                // Moniker 作成
                ROTHelper.CreateItemMoniker("!", ROTHelper.ConvertProgIdToClassId(progId), out moniker);

                // ROT 上にオブジェクトを登録
                int handle = rot.Register((int)ROTFLAGS.ROTFLAGS_REGISTRATIONKEEPSALIVE, activeX, moniker);
                // The item moniker's display name is "!" followed by progId's CLSID, which
                // GetActiveObject looks for.
                // ROTFLAGS_REGISTRATIONKEEPSALIVE makes the ROT hold a strong reference, so the
                // object stays alive until this instance is disposed and Revoke runs.
                result = new ROTHelper(handle);
            }
            finally
            {
                // COM オブジェクトの参照カウントを確実に解除
                // 参照カウントをデクリメントしてゼロになったら
                // ランタイムが参照を解除するらしい
                Marshal.ReleaseComObject(bindCtx);
                Marshal.ReleaseComObject(rot);
                Marshal.ReleaseComObject(moniker);
            }

            #endregion

            return result;
        }

        #endregion

        #region GetActiveObject

        /// <summary>
        /// ROT 上の指定された Type のオブジェクトを取得します。 
        /// </summary>
        /// <param name="type">クラスの型</param>
        /// <returns><see cref="Type"/> が表すクラスのオブジェクトが取得できればその参照、できなければ null</returns>
        public static Object GetActiveObject(System.Type type)
        {
            // ProgIdAttribute を取得する
            string progId = ROTHelper.GetProgIdAttribute(type);
            
            // The type is matched only through its ProgIdAttribute, not through its own GUID.
            return ROTHelper.GetActiveObject(progId);
        }

        /// <summary>
        /// 8.3形式のプログ ID を指定して、ROT 上のオブジェクトを取得します。 
        /// </summary> 
        /// <param name="progId">オブジェクトの 8.3 形式のプログ ID</param> 
        /// <returns>プログ ID に対応したオブジェクトが取得できればその参照、できなければ null</returns>
        public static Object GetActiveObject(String progId)
        {
            Object result = null;
            // An empty progId names no object; as a substring it would match every entry.
            if (progId == "")
                return result;

            IBindCtx bindCtx = null;
            IRunningObjectTable rot = null;
            IEnumMoniker monikers = null;

            IMoniker[] monikerArray = new IMoniker[1];

            #region COM オブジェクトへの参照を解除

            try
            {
                // Resolved before any COM call. A progId that cannot be resolved passes through
                // unchanged and is matched as if it were a CLSID string.
                string classId = ROTHelper.ConvertProgIdToClassId(progId);

                ROTHelper.CreateBindCtx(0, out bindCtx);
                bindCtx.GetRunningObjectTable(out rot);

                rot.EnumRunning(out monikers);
                // Restarts the enumerator so the scan always begins at the first running entry.
                monikers.Reset();

                // Next returns 0 only while it has fetched a moniker. Any other value ends the
                // loop, so with no match, result stays null.
                while (monikers.Next(1, monikerArray, IntPtr.Zero) == 0)
                {
                    string displayName;
                    // The match is a case-sensitive substring test on the display name, so the
                    // first running entry whose name contains classId is returned.
                    monikerArray[0].GetDisplayName(bindCtx, null, out displayName);

                    // 第一・第二引数を入れ替えてはいけない！
                    if (displayName.IndexOf(classId) != -1)
                    {
                        // IUnknown を返す
                        rot.GetObject(monikerArray[0], out result);
                        Marshal.ReleaseComObject(monikerArray[0]);
                        break;
                    }
                }
            }
            finally
            {
                // COM オブジェクトの参照カウントを確実に解除
                // 参照カウントをデクリメントしてゼロになったら
                // ランタイムが参照を解除するらしい
                Marshal.ReleaseComObject(bindCtx);
                Marshal.ReleaseComObject(rot);
                Marshal.ReleaseComObject(monikers);
            }

            #endregion

            return result;
        }

        #endregion

        #region プライベート

        /// <summary>
        /// 指定された型から ProgIdAttribute の Value を取得します。
        /// </summary>
        /// <param name="type">型</param>
        /// <returns>ProgIdAttribute の Value</returns>
        private static string GetProgIdAttribute(System.Type type)
        { 
            string progId = "";
            // inherit is false, so a ProgIdAttribute on a base class is ignored; only the first
            // one found counts.
            Object[] objs = type.GetCustomAttributes(false);
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i] is ProgIdAttribute)
                {
                    progId = ((ProgIdAttribute)objs[i]).Value;
                    break;
                }
            }

            return progId;
        }

        /// <summary>
        /// 指定された文字列プログ ID の CLSID 値を取得します。
        /// 指定された文字列プログ IDが既に CLSID 値であれば、
        /// その値を返します。 
        /// </summary>
        /// <param name="progId">文字列プログ ID</param>
        /// <returns>CLSID 値</returns>
        private static string ConvertProgIdToClassId(string progId)
        {
            Guid clsid;

            try
            {
                // PreserveSig = false turns a failing HRESULT into an exception. That exception
                // drives this fallback chain: the Ex lookup first, then the plain one.
                ROTHelper.CLSIDFromProgIDEx(progId, out clsid);
            }
            catch
            {
                try
                {
                    ROTHelper.CLSIDFromProgID(progId, out clsid);
                }
                catch
                {
                    // progId が CLSID である場合
                    return progId;
                }
            }

            // Guid.ToString() yields the 36-character hyphenated form in lower case without
            // braces. Upper-casing with the invariant culture gives a fixed form for the
            // case-sensitive match in GetActiveObject; the fallback return above keeps the
            // caller's casing.
            return clsid.ToString().ToUpper(CultureInfo.InvariantCulture);
        }

        #endregion

        #endregion

        #region リソースの解放

        /// <summary>
        /// ROT 上のオブジェクトへの参照を解除し、ハンドルを解放します。
        /// </summary>
        /// <returns>ハンドルが解放されたらtrue、そうでなければfalse</returns>
        private bool ReleaseHandle()
        {
            // A fresh bind context and ROT are fetched because none are kept between registration
            // and release.
            IBindCtx bindCtx = null;
            IRunningObjectTable rot = null;

            #region COMオブジェクトへの参照を解除

            try
            {
                // BindCtx を取得
                ROTHelper.CreateBindCtx(0, out bindCtx);

                // ROT を取得
                bindCtx.GetRunningObjectTable(out rot);

                // ROT に登録していたオブジェクトを登録から削除
                rot.Revoke(this._handle);
            }
            finally
            {
                // COM オブジェクトの参照カウントを確実に解除
                // 参照カウントをデクリメントしてゼロになったら
                // ランタイムが参照を解除するらしい
                Marshal.ReleaseComObject(bindCtx);
                Marshal.ReleaseComObject(rot);
            }

            #endregion

            // Always true once Revoke returns; failures reach the caller as exceptions instead.
            return true;
        }

        #endregion
    }
}
