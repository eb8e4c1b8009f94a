/*
 * Impersonation levels 0 to 3, each giving the server more power than the level before it.
 */
namespace MelveNia.InteropServices {
	[System.Runtime.InteropServices.ComVisible(false)]
	public enum SECURITY_IMPERSONATION_LEVEL {
		SecurityAnonymous = 0,
		SecurityIdentification = 1,
		SecurityImpersonation = 2,
		SecurityDelegation = 3
	}
}
