#region Using Directives

using System.Reflection;
using System.Windows.Forms;
using Xunit;

#endregion

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyriNor.Tests
{
	/// <summary>
	/// Puts a control on a shown form, as a hosting program does, and reaches its named children
	/// and protected event raisers.
	/// </summary>
	internal static class Host
	{
		public static Form Show(Control control)
		{
			Form form = new Form();
			form.Controls.Add(control);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Child<T>(Control control, string name) where T : Control
		{
			return (T)control.Controls.Find(name, true)[0];
		}

		public static void Raise(object target, string method, object args)
		{
			target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(target, new[] { args });
		}
	}
}
