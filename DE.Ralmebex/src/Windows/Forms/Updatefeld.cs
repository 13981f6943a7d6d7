/*
 * Update notice dialog: callers fill the text properties and NewVersionAvail, then show it. On
 * load the texts are copied to the controls and the visible buttons are chosen. The download and
 * what's-new buttons open UpdateInfo's URLs in the default browser found via MyRegistry, and
 * closing clears Root.IsUpdatefeldActive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DE.Ralmebex.Diagnostics;
using DE.Ralmebex.Misc;
using DE.Ralmebex.Utilities;
using DE.Ralmebex.Win32;
using DE.Ralmebex.Windows.Forms;
using ProgressBar=System.Windows.Forms.ProgressBar;

namespace DE.Ralmebex.Windows.Forms
{
	public partial class Updatefeld : Form
	{
		#region delegates
		
		public delegate void SetText();
		
		#endregion
		#region fields
		
		/// <summary>
		/// Points at SetTextMethod once the constructor has run; invoking it copies the current
		/// text properties onto the controls again after the form has loaded.
		/// </summary>
		public SetText myDelegateSetText;
		
		/// <summary>
		/// Read only in UpdatefeldLoad, so it must be set before the form loads for the button
		/// choice to follow it.
		/// </summary>
		private bool _newVersionAvail;
		
		private bool _error;
		
		#endregion
		#region properties
		
		public bool NewVersionAvail
		{
			get { return _newVersionAvail; }
			set { _newVersionAvail = value; }
		}
		
		public bool Error
		{
			get { return _error; }
			set { _error = value; }
		}
		
		/// <summary>
		/// All texts default to empty, so SetTextMethod overwrites designer texts such as "OK" with
		/// empty strings unless the caller sets them.
		/// </summary>
		private string _informationText = string.Empty;
		public string InformationText
		{
			get { return _informationText; }
			set { _informationText = value; }
		}
		
		private string _extendedInformationText = string.Empty;
		public string ExtendedInformationText
		{
			get { return _extendedInformationText; }
			set { _extendedInformationText = value; }
		}
		
		private string _downloadText = string.Empty;
		public string DownloadText
		{
			get { return _downloadText; }
			set { _downloadText = value; }
		}
		
		private string _whatIsNewText = string.Empty;
		public string WhatIsNewText
		{
			get { return _whatIsNewText; }
			set { _whatIsNewText = value; }
		}
		
		private string _abortText = string.Empty;
		public string AbortText
		{
			get { return _abortText; }
			set { _abortText = value; }
		}
		
		private string _okText = string.Empty;
		public string OkText
		{
			get { return _okText; }
			set { _okText = value; }
		}
		
		private string _titleText = string.Empty;
		public string TitleText
		{
			get { return _titleText; }
			set { _titleText = value; }
		}
		
		#endregion
		#region constructors

		/// Initializes the components and the SetText Method Pointer
		public Updatefeld()
		{
			InitializeComponent();

			myDelegateSetText = new SetText(SetTextMethod);
		}
		
		#endregion
		#region eventhandler methods
		
		void OkClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void UpdatefeldLoad(object sender, EventArgs e)
		{
			icon.Image = SystemIcons.Information.ToBitmap();
			
			// Applied on load so that properties set between construction and showing reach the
			// controls.
			SetTextMethod();
			
			// With a new version, only download, abort and what's-new stay visible; otherwise only
			// OK remains.
			if(_newVersionAvail)
			{
				ok.Visible = false;
			}
			else
			{
				download.Visible = false;
				abort.Visible = false;
				whatIsNew.Visible = false;
			}
		}
		
		void UpdatefeldFormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every way of closing: OK, Abort or the window frame.
			Root.IsUpdatefeldActive = false;
		}
		
		void AbortClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void DownloadClick(object sender, EventArgs e)
		{
			// If the registry lookup failed, an empty browser path is passed along with the
			// download URL.
			MyProcess.StartProcess(MyRegistry.GetStandardBrowser(), UpdateInfo.DownloadUrl, false);
		}
		
		void WhatIsNewClick(object sender, EventArgs e)
		{
			MyProcess.StartProcess(MyRegistry.GetStandardBrowser(), UpdateInfo.WhatIsNewUrl, false);
		}
		
		#endregion
		#region methods
		
		/// Refreshes the langugae properties and Form properties
		void SetTextMethod()
		{
			download.Text = _downloadText;
			whatIsNew.Text = _whatIsNewText;
			abort.Text = _abortText;
			ok.Text = _okText;

			Text = _titleText;
			information.Text = _informationText;
			extendedInformation.Text = _extendedInformationText;
		}
		
		#endregion
		#region dispose pattern
		private IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
