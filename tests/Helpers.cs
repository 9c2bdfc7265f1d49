using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace xtune.Tests
{
	static class Helpers
	{
		public static readonly string ConfigPath = Path.Combine(Path.GetDirectoryName(typeof(ApplicationSettings).Assembly.Location), ApplicationSettings.CONFPATH);

		/// <summary>
		/// Runs body and puts back the xtune.exe.config that SaveSettings rewrites.
		/// </summary>
		public static void KeepConfig(Action body)
		{
			string saved = File.ReadAllText(ConfigPath);
			try
			{
				body();
			}
			finally
			{
				File.WriteAllText(ConfigPath, saved);
			}
		}

		/// <summary>
		/// The value saved under key, or null when the key is missing.
		/// </summary>
		public static string ConfigValue(string key)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigPath);
			XmlNode node = doc.SelectSingleNode("//appSettings/add[@key='" + key + "']/@value");
			return node == null ? null : node.Value;
		}

		/// <summary>
		/// The forms keep their controls in private fields, as the designer writes them.
		/// </summary>
		public static T Field<T>(object obj, string name)
		{
			return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
		}
	

		/// <summary>
		/// Answers the next message box with its default button, so that a handler that ends in
		/// MessageBox.Show returns.
		/// </summary>
		public static void AnswerMessageBox()
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.AcceptButton != null)
					{
						timer.Stop();
						form.AcceptButton.PerformClick();
						return;
					}
				}
			};
			timer.Start();
		}
	}
}
