/*
 * Starts a WMI watcher for monitor-brightness events when the app starts; each event is posted to
 * the UI thread, where it refreshes the brightness window if active or else shows it.
 */
using System;
using System.Management;
using System.Windows;

namespace AlsaRio
{
	public partial class App : Application
	{
		private ManagementEventWatcher brightnessWatcher;

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);
			try
			{
				brightnessWatcher = new ManagementEventWatcher(@"root\WMI", "SELECT * FROM WmiMonitorBrightnessEvent");
				// EventArrived is raised off the UI thread, so the window work is queued through
				// the Dispatcher.
				brightnessWatcher.EventArrived += (sender, args) => Dispatcher.BeginInvoke(new Action(() =>
				{
					if (BrightnessWindow.IsActived)
					{
						BrightnessWindow.GetInstance().Refresh();
					}
					else
					{
						BrightnessWindow.GetInstance().Show();
					}
				}));
				brightnessWatcher.Start();
			}
			catch (Exception)
			{
			}
		}
	}
}
