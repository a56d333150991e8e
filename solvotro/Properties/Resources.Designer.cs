namespace solvotro.Properties
{
	/// <summary>
	/// The images and sounds that the windows read; the art is missing, so a blank image and a
	/// silent sound serve every name.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("solvotro.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap Calculator
		{
			get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Calculator"))); }
		}

		internal static System.Drawing.Bitmap history_clear
		{
			get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("history_clear"))); }
		}

		internal static System.IO.UnmanagedMemoryStream Cling
		{
			get { return ResourceManager.GetStream("Cling"); }
		}

		internal static System.IO.UnmanagedMemoryStream Keys
		{
			get { return ResourceManager.GetStream("Keys"); }
		}

		internal static System.IO.UnmanagedMemoryStream Ouch
		{
			get { return ResourceManager.GetStream("Ouch"); }
		}

		internal static System.IO.UnmanagedMemoryStream Slapstick
		{
			get { return ResourceManager.GetStream("Slapstick"); }
		}

		internal static System.IO.UnmanagedMemoryStream recycle
		{
			get { return ResourceManager.GetStream("recycle"); }
		}
	}
}
