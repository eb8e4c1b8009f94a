/*
 * Static helpers for components: reading embedded manifest resources as text, bitmaps or icons,
 * finding a label's access-key character, reading attributes from types and enum fields, and
 * detecting design-time use. Overloads without an Assembly read from the executing assembly.
 * IsInDesignMode is computed once, when the class is first initialized, and keeps that value for
 * the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using MelveNia.InteropServices;

namespace MelveNia
{
	[
	ComVisible(false),
	HostProtection(SecurityAction.LinkDemand, SharedState = true)
	]
	public static class ComponentHelper
	{
		public static readonly bool IsInDesignMode = GetIsInDesignMode();

		public static string GetResourceString(string name)
		{
			// GetExecutingAssembly returns the assembly holding this helper, not the caller's
			// assembly, so callers elsewhere must pass their own assembly.
			return GetResourceString(Assembly.GetExecutingAssembly(), name);
		}

		public static string GetResourceString(Assembly assembly, string name)
		{
			using (Stream stream = assembly.GetManifestResourceStream(name))
			{
				using (StreamReader reader = new StreamReader(stream))
					return reader.ReadToEnd();
			}
		}

		public static Bitmap GetResourceBitmap(string name)
		{
			return GetResourceBitmap(Assembly.GetExecutingAssembly(), name);
		}

		public static Bitmap GetResourceBitmap(Assembly assembly, string name)
		{
			using (Stream stream = assembly.GetManifestResourceStream(name))
			{
				// A Bitmap built on a stream needs that stream open for its lifetime. The image is
				// therefore copied out through a GDI bitmap handle: the Bitmap from FromHbitmap
				// stays valid after the stream is disposed, and the handle is then freed with
				// DeleteObject.
				Bitmap bitmap = new Bitmap(stream);
				IntPtr hBmp = bitmap.GetHbitmap();
				bitmap.Dispose();
				Bitmap bmp = Bitmap.FromHbitmap(hBmp);
				NativeMethods.DeleteObject(hBmp);
				return bmp;
			}
		}

		public static Icon GetResourceIcon(string name)
		{
			return GetResourceIcon(Assembly.GetExecutingAssembly(), name);
		}
		
		public static Icon GetResourceIcon(Assembly assembly, string name)
		{
			using (Stream stream = assembly.GetManifestResourceStream(name))
				return new Icon(stream);
		}

		/// <summary>
		/// Returns the upper-cased character after the first single ampersand, or '\0' if there is
		/// none. The loop stops one short of the end, so a trailing '&amp;' gives no key. Example:
		/// "Sa&amp;&amp;ve &amp;As" skips the pair at index 2 and returns 'A' from index 8.
		/// </summary>
		public static char GetMnemonic(string text)
		{
			int len = text.Length - 1;
			for (int i = 0; i < len; ++i)
			{
				// A doubled ampersand is a literal, so its second half is skipped; "a&&b" has no
				// access key.
				if ((text[i] == '&') && (text[i + 1] == '&'))
				{
					++i;
					continue;
				}
				if ((text[i] == '&') && (text[i + 1] != '&'))
				{
					return char.ToUpper(text[i + 1], CultureInfo.InvariantCulture);
				}
			}

			return '\0';
		}

		public static TAttribute GetAttribute<TAttribute>(Type type)
			where TAttribute : Attribute
		{
			return GetAttribute<TAttribute>(type, false);
		}

		public static TAttribute GetAttribute<TAttribute>(Type type, bool inherit)
			where TAttribute : Attribute
		{
			// Only the first matching attribute is returned; null comes back when the type carries
			// none.
			Object[] attributes = type.GetCustomAttributes(typeof(TAttribute), inherit);
			if ((attributes != null) && (attributes.Length > 0))
				return attributes[0] as TAttribute;
			return null;
		}

		public static List<Attribute> GetEnumFieldAttributes(Enum value)
		{
			return GetEnumFieldAttributes(value, false);
		}

		public static List<Attribute> GetEnumFieldAttributes(Enum value, bool inherit)
		{
			List<Attribute> attributes = new List<Attribute>();
			Type type = value.GetType();
			// The value and each public static field are compared as int. If two enum names share
			// a number, both match and all their attributes are collected into one list.
			int val = (int)Enum.Parse(type, value.ToString());
			foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
			{
				int n = (int)fieldInfo.GetValue(null);
				if (val == n)
				{
					string name = Enum.GetName(type, value);
					foreach (Attribute attr in fieldInfo.GetCustomAttributes(inherit))
						attributes.Add(attr);
				}
			}
			return attributes;
		}

		public static string GetEnumFieldDescription(Enum value)
		{
			return GetEnumFieldDescription(value, false);
		}

		public static string GetEnumFieldDescription(Enum value, bool inherit)
		{
			Type type = value.GetType();
			int val = (int)Enum.Parse(type, value.ToString());
			foreach (FieldInfo fieldInfo in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetField))
			{
				int n = (int)fieldInfo.GetValue(null);
				if (val == n)
				{
					string name = Enum.GetName(type, value);
					// Returns the Description of the first DescriptionAttribute on the first field
					// whose int value matches, or null if no matching field has one.
					foreach (DescriptionAttribute attr in fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), inherit))
						return attr.Description;
				}
			}
			return null;
		}

		/// <summary>
		/// Design time is assumed when LicenseManager reports it or, failing that, when the current
		/// process name upper-cased in the invariant culture equals DEVENV.
		/// </summary>
		private static bool GetIsInDesignMode()
		{
			bool flag = false;

			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				flag = true;
			}
			else if (Process.GetCurrentProcess().ProcessName.ToUpper(CultureInfo.InvariantCulture) == "DEVENV")
			{
				flag = true;
			}

			return flag;
		}
	}
}
