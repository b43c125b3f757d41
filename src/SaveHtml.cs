/*
 * Declares a delegate type for methods taking no arguments and returning nothing.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.Win32;
using WinHtmlEditor;
using mshtml;
using Microsoft.Win32.SafeHandles;
using System.Security.Principal;
using System.Security.Permissions;

namespace WinHtmlEditor{
	/// <summary>
	/// Invoking it yields no value, so results must travel through shared state.
	/// </summary>
	public delegate void SaveHtml();
}
