/*
 * Reads and changes Windows mandatory integrity levels through Win32 token APIs, and asks Internet
 * Explorer about Protected Mode. GetIntegrityLevel asks for the size of the current token's label,
 * reads the label and maps its string SID to the IntegrityLevel enum.
 * CreateProcessAsNewIntegrityLevel and SetThreadIntegrityLevel share one path.
 * ConvertEnumToStringSid picks the SID string, OpenProcessToken opens the current process token,
 * and SetTokenInformation duplicates that token and stamps the label on the copy. The copy then
 * starts a process or is assigned to a thread. Failing Win32 calls become Win32Exception with the
 * last error code, except in the two Protected Mode queries and in SetThreadIntegrityLevel's final
 * step.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.ComponentModel;

namespace MelveNia.InteropServices
{
    /// <summary>
    /// 整合性レベル等を操作するクラスです。
    /// </summary>
    [ComVisible(false)]
    public static class IntegrityLevelHelper
    {
        #region 定数定義

        /// <summary>
        /// Mandatory label SIDs whose last number is the level's RID, e.g. 8192 is 0x2000 (medium)
        /// and 12288 is 0x3000 (high); the methods below use only the low, medium and high ones.
        /// </summary>
        private const string BelowLowSid = "S-1-16-2048";
        private const string LowSid = "S-1-16-4096";
        private const string MediumLowSid = "S-1-16-6144";
        private const string MediumSid = "S-1-16-8192";
        private const string HighSid = "S-1-16-12288";
        private const string SystemSid = "S-1-16-16384";

        #endregion

        #region 当クラスの固有メソッド

        /// <summary>
        /// Internet Explorer が保護モードで実行されているかどうかを取得します。
        /// </summary>
        /// <returns>
        /// Internet Explorer が保護モードで実行されているかどうか。 
        /// Windows Vista 未満の OS である場合は常に false を返します。
        /// </returns>
        public static bool IsEnableProtectedMode()
        {
            // Integrity levels exist only from Windows Vista (NT major version 6) on, so older or
            // non-NT systems get false without a native call.
            if (PlatformID.Win32NT != Environment.OSVersion.Platform ||
                Environment.OSVersion.Version.Major < 6)
            {
                return false;
            }

            // Any exception from the interop call is reported as not protected instead of reaching
            // the caller.
            try
            {
                Boolean enabled;
                int HResult = NativeMethods.IEIsProtectedModeProcess(out enabled);
                // A return of 1 gives false whatever enabled holds; any other HRESULT leaves the
                // answer to enabled.
                return HResult != 1 && enabled;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 指定された URL が IE 保護モードで実行されるかどうかを取得します。
        /// </summary>
        /// <param name="url">URL</param>
        /// <returns>
        /// 指定された URL が IE 保護モードで実行されるかどうか。 
        /// Windows Vista 未満の OS である場合は常に false を返します。
        /// </returns>
        public static bool IsProtectedModeURL(string url)
        {
            if (PlatformID.Win32NT != Environment.OSVersion.Platform ||
                Environment.OSVersion.Version.Major < 6)
            {
                return false;
            }
            
            try
            {
                int HResult = NativeMethods.IEIsProtectedModeURL(url);
                // Only an HRESULT of 0 counts as protected; any other value, success code or
                // error, gives false.
                return HResult == 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the integrity label of the current Windows identity's token with a two-call
        /// pattern and maps it to Low, Medium or High; any other label, such as system, gives
        /// IntegrityLevel.None.
        /// </summary>
        public static IntegrityLevel GetIntegrityLevel()
        {
            // 現在のプロセストークンを開く。
            uint TokenInfoLength;
            SafeAllocHGlobalHandle PtrTokenInformation = SafeAllocHGlobalHandle.InvalidHandle;

            // Size query: with an invalid buffer and length 0 the call cannot succeed, but it
            // reports the needed byte count in TokenInfoLength.
            NativeMethods.GetTokenInformation(
                WindowsIdentity.GetCurrent().Token,
                TOKEN_INFORMATION_CLASS.TokenIntegrityLevel,
                PtrTokenInformation,
                0,
                out TokenInfoLength);

            IntegrityLevel result;

            int ErrorCode = Marshal.GetLastWin32Error();

            // Only ERROR_INSUFFICIENT_BUFFER means the size query behaved as expected; any other
            // last error is thrown before anything is allocated.
            if (ErrorCode != NativeConstants.ERROR_INSUFFICIENT_BUFFER)
            {
                throw new Win32Exception(ErrorCode);
            }

            // The buffer is sized exactly from the first call and freed by the using block on
            // every path, including the throws below.
            using (SafeAllocHGlobalHandle ptrTokenInformation = SafeAllocHGlobalHandle.Alloc((Int32)TokenInfoLength))
            {
                if (NativeMethods.GetTokenInformation(
                    WindowsIdentity.GetCurrent().Token,
                    TOKEN_INFORMATION_CLASS.TokenIntegrityLevel,
                    ptrTokenInformation,
                    TokenInfoLength,
                    out TokenInfoLength))
                {
                    // The label data begins with a SID_AND_ATTRIBUTES, read here through
                    // TOKEN_USER's User field; its sid points into this buffer, so the SID must be
                    // converted before the using block frees it.
                    TOKEN_USER TokenUser = ptrTokenInformation.PtrToStructure<TOKEN_USER>();

                    SafeAllocHGlobalHandle ptrSidString;
                    if (NativeMethods.ConvertSidToStringSid(
                        TokenUser.User.sid, out ptrSidString))
                    {
                        // The string form is compared exactly against the constants, so
                        // "S-1-16-8192" gives Medium.
                        switch (ptrSidString.PtrToStringAuto())
                        {
                            case IntegrityLevelHelper.LowSid:
                                result = IntegrityLevel.Low;
                                break;
                            case IntegrityLevelHelper.MediumSid:
                                result = IntegrityLevel.Medium;
                                break;
                            case IntegrityLevelHelper.HighSid:
                                result = IntegrityLevel.High;
                                break;
                            default:
                                result = IntegrityLevel.None;
                                break;
                        }

                        ptrSidString.Dispose();
                    }
                    else
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                else
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            return result;
        }

        /// <summary>
        /// Starts path with command under a labeled copy of the current process token; the returned
        /// PROCESS_INFORMATION carries the new process and thread handles, which this method does
        /// not close.
        /// </summary>
        public static PROCESS_INFORMATION CreateProcessAsNewIntegrityLevel(
            String path,
            String command,
            IntegrityLevel level)
        {
            string sid = ConvertEnumToStringSid(level);

            using (SafeTokenHandle htoken = OpenProcessToken())
            using (SafeTokenHandle htokenMedium = SetTokenInformation(htoken, sid, TOKEN_TYPE.TokenPrimary))
            {
                STARTUPINFO lpStartupInfo = new STARTUPINFO();
                PROCESS_INFORMATION lpProcessInformation = new PROCESS_INFORMATION();

                // No handle inheritance, zero creation flags, and null environment and directory,
                // so the child takes the caller's environment and current directory.
                if (!NativeMethods.CreateProcessAsUser(
                    htokenMedium,
                    path,
                    command,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    false,
                    0,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    ref lpStartupInfo,
                    out lpProcessInformation))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                return lpProcessInformation;
            }
        }

        /// <summary>
        /// Assigns a labeled impersonation copy of the process token to thread and returns
        /// SetThreadToken's result instead of throwing; opening or labeling the token can still
        /// throw.
        /// </summary>
        public static bool SetThreadIntegrityLevel(IntPtr thread, IntegrityLevel level)
        {
            bool flag = false;
            string sid = ConvertEnumToStringSid(level);
            using (SafeTokenHandle processToken = OpenProcessToken())
            using (SafeTokenHandle htokenMedium = SetTokenInformation(processToken, sid, TOKEN_TYPE.TokenImpersonation))
            {
                flag = NativeMethods.SetThreadToken(ref thread, htokenMedium);
            }
            return flag;
        }

        /// <summary>
        /// 現在のプロセスのアクセストークンを取得します。
        /// </summary>
        /// <returns>アクセストークン</returns>
        private static SafeTokenHandle OpenProcessToken()
        {
            SafeTokenHandle processToken = SafeTokenHandle.InvalidHandle;
            if (NativeMethods.OpenProcessToken(
                NativeMethods.GetCurrentProcess(),
                ACCESS_MASK.MAXIMUM_ALLOWED,
                out processToken))
            {
                return processToken;
            }
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// Returns a duplicate of token of the given type that carries the label sid; the caller
        /// owns and disposes the result.
        /// </summary>
        private static SafeTokenHandle SetTokenInformation(SafeTokenHandle token, string sid, TOKEN_TYPE type)
        {
            SafeTokenHandle SaferTokenMedium;
            // The label is set on a duplicate, never on the process's own token. TokenPrimary
            // makes the copy usable by CreateProcessAsUser, TokenImpersonation by SetThreadToken.
            if (!NativeMethods.DuplicateTokenEx(
                token,
                ACCESS_MASK.MAXIMUM_ALLOWED,
                0,
                SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation,
                type,
                out SaferTokenMedium))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            SafeAllocHGlobalHandle pSidIntegrity = SafeAllocHGlobalHandle.InvalidHandle;
            TOKEN_MANDATORY_LABEL tml = new TOKEN_MANDATORY_LABEL();

            try
            {
                if (NativeMethods.ConvertStringSidToSid(
                    sid,
                    out pSidIntegrity))
                {
                    // SE_GROUP_INTEGRITY marks this SID and attributes pair as the mandatory
                    // integrity label.
                    tml.Label.Attributes = NativeConstants.SE_GROUP_INTEGRITY;
                    tml.Label.sid = pSidIntegrity;
                    // The length covers the label structure plus the SID it points to; e.g. a
                    // 16-byte structure plus the 12-byte one-sub-authority SID S-1-16-8192 gives
                    // 28.
                    uint cbTML = (uint)Marshal.SizeOf(tml) + NativeMethods.GetLengthSid(pSidIntegrity);

                    if (!NativeMethods.SetTokenInformation(
                        SaferTokenMedium,
                        TOKEN_INFORMATION_CLASS.TokenIntegrityLevel,
                        ref tml,
                        cbTML))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                else
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            catch
            {
                // On any failure after duplication the copy is disposed before rethrowing, so its
                // handle does not escape; throw keeps the original stack trace.
                SaferTokenMedium.Dispose();
                SaferTokenMedium = null;

                throw;
            }

            return SaferTokenMedium;
        }

        /// <summary>
        /// 高整合性レベルへの昇格プログラムの実行に利用する文字列型のセキュリティ識別子を返します。
        /// </summary>
        /// <param name="level">整合性レベル</param>
        /// <returns>文字列型のセキュリティ識別子</returns>
        private static string ConvertEnumToStringSid(IntegrityLevel level)
        {
            // Maps the enum to the same SID constants GetIntegrityLevel recognizes, so Low, Medium
            // and High round-trip.
            switch (level)
            {
                case IntegrityLevel.Low:
                    return LowSid;
                case IntegrityLevel.Medium:
                    return MediumSid;
                case IntegrityLevel.High:
                    return HighSid;
                default:
                    return "";
            }
        }

        #endregion
    }
}
