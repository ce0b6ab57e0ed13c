using System.Windows.Threading;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Management;

#pragma warning disable 1591

namespace AlsaRio
{
	public class BrightnessWindow : Window, System.Windows.Markup.IComponentConnector
	{
		public static readonly DependencyProperty BrightnessValueProperty =
			DependencyProperty.Register("BrightnessValue", typeof(double), typeof(BrightnessWindow),
				new UIPropertyMetadata(BrightnessValueChanged));

		private static BrightnessWindow instance = null;
		private static DispatcherTimer CloseTimer;

		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal BrightnessWindow Window;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal System.Windows.Controls.Canvas LayoutRoot;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal System.Windows.VisualStateGroup VisualStateGroup;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal System.Windows.VisualState WindowLoading;
		[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal System.Windows.Controls.Slider slider;
		private bool _contentLoaded;
		public bool SetWindowEXSTYLE;

		public double BrightnessValue
		{
			get { return (double)GetValue(BrightnessValueProperty); }
			set { SetValue(BrightnessValueProperty, value); }
		}

		private static void BrightnessValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ThreadStart start = () =>
			{
				try
				{
					using (ManagementClass mclass = new ManagementClass("WmiMonitorBrightnessMethods"))
					{
						mclass.Scope = new ManagementScope(@"\\.\root\wmi");
						using (ManagementObjectCollection instances = mclass.GetInstances())
						{
							foreach (ManagementObject monitor in instances)
							{
								ManagementBaseObject obj = monitor.GetMethodParameters("WmiSetBrightness");
								obj["Brightness"] = (double)e.NewValue * 80 + 20;
								obj["Timeout"] = 0;
								monitor.InvokeMethod("WmiSetBrightness", obj, null);
							}
						}
					}
				}
				catch (Exception )
				{
				}
			};
			new Thread(start).Start();
		}


		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			if (SetWindowEXSTYLE)
			{
				IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
				WindowsServices.SetWindowExTransparent(hwnd);
			}
		}

		private BrightnessWindow()
		{
			InitializeComponent();
			this.MouseEnter += new System.Windows.Input.MouseEventHandler(BrightnessWindow_MouseEnter);
			this.MouseLeave += new System.Windows.Input.MouseEventHandler(BrightnessWindow_MouseLeave);

			BrightnessValue = (GetCurrentBrightness() - 20) / 80.0;

			CloseTimer = new DispatcherTimer();
			CloseTimer.Interval = TimeSpan.FromSeconds(2);
			CloseTimer.Tick += new EventHandler(CloseTimer_Tick);
			CloseTimer.Start();
		}

		public static BrightnessWindow GetInstance()
		{
			if (instance == null||!instance.IsLoaded)
			{
				instance = new BrightnessWindow();
			}
			if (CloseTimer != null)
			{
				CloseTimer.Stop();
				CloseTimer.Start();
			}
			return instance;
		}

		public static void CloseWindow()
		{
			if (instance != null)
			{
				if (CloseTimer != null)
				{
					CloseTimer.Stop();
					CloseTimer = null;
				}
				instance.Close();
				instance = null;
			}
		}

		public static bool IsActived
		{
			get { return !(null == instance); }
		}

		public void Refresh()
		{
			CloseTimer.Stop();
			CloseTimer.Start();
			BrightnessValue = (GetCurrentBrightness() - 20) / 80.0;
		}

		private int GetCurrentBrightness()
		{
			int retVal = 0;
			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM WmiMonitorBrightness"))
				using (ManagementObjectCollection results = searcher.Get())
				{
					foreach (ManagementObject mo in results)
					{
						retVal = int.Parse(mo["CurrentBrightness"].ToString());
					}
				}
			}
			catch
			{
				return 20;
			}
			return retVal;
		}

		#region event
		private void BrightnessWindow_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
		{
			CloseTimer.Start();
		}

		private void BrightnessWindow_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
		{
			CloseTimer.Stop();
		}

		private void CloseTimer_Tick(object sender, EventArgs e)
		{
			CloseTimer.Stop();
			instance = null;
			Close();
		}

		#endregion event

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[DebuggerNonUserCode()]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;

	#line 1 "..\..\BrightnessWindow.xaml"
			System.Uri resourceLocater = new System.Uri("/S-Bar;component/brightnesswindow.xaml", System.UriKind.Relative);

	#line default
	#line hidden
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		[DebuggerNonUserCode()]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, Object target)
		{
			switch (connectionId)
			{
			case 1:
				this.Window = ((BrightnessWindow)(target));
				return;
			case 2:
				this.LayoutRoot = ((System.Windows.Controls.Canvas)(target));
				return;
			case 3:
				this.VisualStateGroup = ((System.Windows.VisualStateGroup)(target));
				return;
			case 4:
				this.WindowLoading = ((System.Windows.VisualState)(target));
				return;
			case 5:
				this.slider = ((System.Windows.Controls.Slider)(target));
				return;
			}
			this._contentLoaded = true;
		}
	}

    public class BrightnessLightConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType,
           object parameter, System.Globalization.CultureInfo culture)
        {
			return 0.83 + 0.17 * Double.Parse(value.ToString());
        }

        public object ConvertBack(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
			return (Double.Parse(value.ToString()) - 0.83) / 0.17;
        }
    }
	public class PathGradientBrushConverter : System.Windows.Data.IValueConverter
	{
		public object Convert(object value, Type targetType,
		   object parameter, System.Globalization.CultureInfo culture)
		{
			return Math.Pow(Double.Parse(value.ToString()), 2);
		}

		public object ConvertBack(object value, Type targetType,
		  object parameter, System.Globalization.CultureInfo culture)
		{
			return Math.Sqrt(Double.Parse(value.ToString()));
		}
	}

}
