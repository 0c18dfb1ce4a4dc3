/*
 * Hosts plug-in units and the control panels they show. LoadUnits reads the unit list file, loads
 * each unit assembly by reflection, gives each unit an id, calls its Load with this object as
 * host, drops units that fail, and then hands every remaining unit the full set. Units then call
 * CreateControlPanel and the item methods keyed by their id. AddControlPanel is raised when a
 * panel is created, and UpdateItems is raised when the selected unit's panel changes. The class
 * also manages settings, the start-with-Windows entry, the activation flag and the startup
 * password kept in the registry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Reflection;
using System.Security.Cryptography;
using ProcessCommander.Units;
using ProcessCommander.Units.UnitCore;
using ProcessCommander.Design;
using ProcessCommander.AppSettings;

namespace ProcessCommander.AppBase
{	
	public class ApplicationObject : IApplication, IDisposable
	{			
		public delegate void CreateControlPanelEventHandler( object sender, ControlPanelEventArgs e );
		public delegate void UpdateItemsEventHandler( object sender, ControlPanelEventArgs e );	
		
		public event CreateControlPanelEventHandler AddControlPanel;
		public event UpdateItemsEventHandler UpdateItems;

		private List<ControlPanel> controlPanels;
		private List<Unit> _units;
		private SelectedItem _selectedItem;
		/// <summary>
		/// -1 means no unit is selected. AddItem, AddItems and ClearImageList compare against it to
		/// decide whether to raise UpdateItems.
		/// </summary>
		private int _selectedUnitId;
		private Settings _settings;
		
		/// <summary>
		/// checkUser makes Activated reread the registry on its next call; activated holds the last
		/// result.
		/// </summary>
		private bool checkUser, activated;
		private static string UNITS_DIR = Application.StartupPath + Path.DirectorySeparatorChar + "Units";
		/// <summary>
		/// LoadUnits creates this full type name from every unit assembly by reflection.
		/// </summary>
		private static string CLASS_NAME = "ProcessCommander.UnitMain";
		private static string UNITLIST_FILE = Application.StartupPath + Path.DirectorySeparatorChar + "Units" + Path.DirectorySeparatorChar + "UnitList.txt";
		private static string UPDATEMANAGER_PATH = Path.Combine(Application.StartupPath, "UpdateManager.exe");
		
		public ApplicationObject()
		{									
			checkUser = true;
			activated = false;
			
			controlPanels = new List<ControlPanel>();
			_units = new List<Unit>();
			_selectedItem = new SelectedItem();
			_selectedUnitId = -1;
			
			// Runs before the settings are created. It removes the registry value that disables
			// process performance counters, when that value exists and the key can be opened for
			// writing.
			CheckPerformanceCounter();
			
			_settings = new Settings("ProcessCommander");	
		}
		
		public Version StringToVersion( string text )
		{
			string[] tokens = text.Split(".".ToCharArray());
			return new Version( int.Parse(tokens[0]), int.Parse(tokens[1]), int.Parse(tokens[2]), int.Parse(tokens[3]));
		}
		
		private void CheckPerformanceCounter()
		{
        	RegistryKey rk = Registry.LocalMachine;
        	try
        	{
        		// Opening for writing can throw without rights. Any failure, or a missing key
        		// (null), skips the deletion.
        		rk = rk.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\PerfProc\\Performance", true);
        	}
        	catch
        	{
        		rk = null;
        	}
        	
        	if (rk != null)
        	{
        		try 
        		{
					rk.DeleteValue("Disable Performance Counters");
				} 
        		catch {}
        		
        		rk.Close();
        	}   
        }
		
		protected void OnCreateControlPanel( object sender, int id )
		{
			ControlPanelEventArgs e = new ControlPanelEventArgs(id);
			
			if( AddControlPanel != null ) 
				AddControlPanel(sender, e);
		}
		
		protected void OnUpdateItems( object sender, int id )
		{
			ControlPanelEventArgs e = new ControlPanelEventArgs(id);
			
			if( UpdateItems != null ) 
				UpdateItems(sender, e);
		}
		
		public void SetImageList( int unitId, ImageList images )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
				cPanel.Images = images;
		}
		
		public ImageList GetImageList( int unitId )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
				return cPanel.Images;
			
			return null;
		}
		
		public void ClearImageList( int unitId )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
				cPanel.Images.Images.Clear();
			
			// The refresh is raised whenever this unit is selected, even if no panel exists for
			// its id.
			if( SelectedUnitId == unitId )
				OnUpdateItems(this, unitId);
		}
				
		public bool Activated
		{
			get
			{
				try
				{
					// The registry is read only while checkUser is set. The finally block clears
					// it, so later calls return the cached flag until InvalidateActivation.
					if( checkUser )
					{
						RegistryKey rk = Registry.LocalMachine;
						rk = rk.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0");
						
						int userId = (int) rk.GetValue("UserId");
						int code = (int) rk.GetValue("Code");
						string serial = (string) rk.GetValue("Serial");
			
						// Activation holds only when the stored Code matches a value computed from
						// the serial's length and UserId.
						if( ( ( serial.Length / 3 ) * 22 ) + userId - 517 == code )	
							activated = true;
						else
							activated = false;						
					}
					
					return activated;
				}
				catch
				{
					// A missing key or value, or a value of the wrong type, ends up here and
					// counts as not activated.
					activated = false;
					
					return activated;
				}
				finally
				{
					checkUser = false;
				}
			}
		}
		
		public void InvalidateActivation()
		{
			checkUser = true;
		}
		
		public void ProcessesEvents( int unitId, bool allowStart, bool allowExit )
		{
			Unit unit = GetUnitById( unitId );
			
			if( unit != null )
			{
				unit.AllowProcessStart = allowStart;	
				unit.AllowProcessExit = allowExit;
			}
		}
		
		public void CreateControlPanel(int unitId, string tittle, Button[] buttons, ColumnHeader[] columnHeaders,	ContextMenuStrip contextMenu, bool multiselect, bool sort, bool settingsButton )
		{
			// Panels are kept in creation order, and GetControlPanelById returns the first match,
			// so a second panel with the same id is never found. The event is raised after the
			// panel is stored, so handlers can fetch it.
			controlPanels.Add(new ControlPanel( unitId, tittle, settingsButton, multiselect, sort, buttons, columnHeaders, contextMenu));
			
			OnCreateControlPanel( this, unitId );
		}
		
		public void AddItems( int unitId, ListViewItem[] items )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
			{
				// items must not be null. All items are appended in order before a single refresh
				// is raised.
				for( int i = 0; i < items.Length; ++i )
					cPanel.Items.Add(items[i]);
			}
			
			if( SelectedUnitId == unitId )
				OnUpdateItems(this, unitId);
		}
		public void AddItem( int unitId, ListViewItem item )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
				cPanel.Items.Add(item);
			
			if( SelectedUnitId == unitId )
				OnUpdateItems(this, unitId);
		}
		
		public void ClearItems( int unitId )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			// Unlike AddItem and AddItems, this method raises no UpdateItems.
			if( cPanel != null )
				cPanel.Items.Clear();
		}
		
		public ListView.SelectedListViewItemCollection GetSelectedItems(int unitId)
		{
			// Selection is tracked for one unit at a time, so asking for another unit's selection
			// gives null.
			if( this.SelectedItem.unitId == unitId )
				return this.SelectedItem.listViewItems;
			
			return null;
		}
		
		public ListViewItem[] GetAllItems( int unitId )
		{
			ControlPanel cPanel = GetControlPanelById(unitId);
			
			if( cPanel != null )
				return cPanel.Items.ToArray();
			
			return null;
		}
		
		public Settings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
			}
		}
		
		public ISettings CreateSettings( string name)
		{
			return new Settings( name );
		}
		
		public void SetDefaultSettings()
		{
			// Settings are wiped first, so any key not set below is gone afterwards.
			// SetStartup(false, false) removes the Run entry to match Startup=False.
			Settings.Clear();

			Settings.SetValue("Startup", "False");
			SetStartup(false, false);
			Settings.SetValue("Hide", "False");
			Settings.SetValue("LowPriority", "False");
			Settings.SetValue("AutomaticalyUpdates", "True");
			Settings.SetValue("SettingsPassword", "False");			
			Settings.SetValue("appStatus", "closed");			
		}
		
		public void SettingsError( string errorMessage )
		{
			Msg.ShowError("Konfigurační soubor je poškozen. Aplikace nyní vytvoří výchozí nastavení.");
					
			// The defaults are then saved and read back through RestoreSettings.
			SetDefaultSettings();
				
			RestoreSettings();
		}
		
		public void RestoreSettings()
		{
			Settings.Save();
			Settings.Load();
		}
		
		public void SetLowPriority( bool low )
		{
			if( low)				
				Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.BelowNormal;
			else
				Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
		}
		
		public void SetStartup( bool startup, bool hide )
		{
        	RegistryKey rk = Registry.LocalMachine;
    		// The Run key is opened writable under HKLM, and any failure to do so reaches the
    		// caller.
    		RegistryKey sk1 = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run",true);    		
			
			if(startup)
			{
				if( hide)
					sk1.SetValue("ProcessCommander", Application.StartupPath + "\\ProcessCommander hide" );
				else
					sk1.SetValue("ProcessCommander", Application.StartupPath + "\\ProcessCommander.exe" );
					
			}
			else
			{
				// The value is deleted only if present, so turning startup off twice does not
				// throw.
				if( sk1.GetValue("ProcessCommander") != null )
					sk1.DeleteValue("ProcessCommander");
			}            
			sk1.Close();
		}
		
		public string GetPassword()
		{												
			try 
			{
				if( Settings.GetValue("SetingsPassword") != null)
					SetLowPriority( Convert.ToBoolean( Settings.GetValue("SettingsPassword") ) );

			}
			catch(InvalidCastException e)
			{
				SettingsError( e.Message );
				
				return null;
			}
			
			RegistryKey rk = Registry.LocalMachine;
			
			try
			{
				// If the key is missing, OpenSubKey returns null and the next call throws. The
				// catch below then creates the key and the method returns null.
				rk = rk.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0");
			
				if(rk.GetValue("Password") != null)			
				{
                	try
                	{
						// Only a value in the "salt:hash" form of HashPassword counts as a password.
						string password = (string) rk.GetValue("Password");
						// A value without ':' makes parts[1] throw, and bad Base64 throws
						// FormatException. Both return null, as if no password were set.
						string[] parts = password.Split(':');
						Convert.FromBase64String( parts[0] );
						Convert.FromBase64String( parts[1] );
						return password;
					}
                	catch
                	{
                		return null;
                	}
				}				
			}
			catch
			{
			    Registry.LocalMachine.CreateSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0");
			}	
			
			return null;
		}
		
		/// <summary>
		/// Salted PBKDF2 (SHA-256) hash of a password as "salt:hash" in Base64. A null salt makes a new
		/// random one; with a stored value as the salt the result equals that value only for its password.
		/// </summary>
		public static string HashPassword( string password, string salt )
		{
			// Only the text before the first ':' is decoded, so either a full stored "salt:hash"
			// value or just its salt works.
			byte[] saltBytes = salt == null ? new byte[16] : Convert.FromBase64String( salt.Split(':')[0] );
			
			if( salt == null )
				using( RandomNumberGenerator random = RandomNumberGenerator.Create() )
					random.GetBytes( saltBytes );
			
			// The hash uses 10,000 iterations and a 32-byte output. Changing either makes every
			// stored value fail to match.
			using( Rfc2898DeriveBytes hash = new Rfc2898DeriveBytes( password, saltBytes, 10000, HashAlgorithmName.SHA256 ) )
				return Convert.ToBase64String( saltBytes ) + ":" + Convert.ToBase64String( hash.GetBytes( 32 ) );
		}
		
		public void SetPassword( string password )
		{			
        	RegistryKey rk = Registry.LocalMachine;
        	
        	rk = rk.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0", true);

        	// The string is stored as given. GetPassword treats anything not in HashPassword's
        	// "salt:hash" form as unset.
        	rk.SetValue("Password", password);
        	rk.Close();
		}
		
		public void RemovePassword()
		{			
        	RegistryKey rk = Registry.LocalMachine;
        	
        	rk = rk.OpenSubKey("SOFTWARE\\Alviren\\ProcessCommander\\3.0", true);
		
			try 
			{ 
				// A missing value throws and is ignored, so removing twice is harmless.
				rk.DeleteValue("Password");
			}
			catch{}
			rk.Close();
		}
		
		public bool CheckPassword()
		{
			string password = GetPassword();
				
			// null means either no password or an unreadable one. In both cases this returns true
			// without showing the dialog.
			if( password != null )
			{					
				PasswordForm passwordForm = new PasswordForm( password );
				
				// Only OK, which PasswordForm sets after a matching hash, counts. Closing the
				// dialog any other way returns false.
				if( passwordForm.ShowDialog() == DialogResult.OK )
					return true;
				
				return false;
			}
			
			return true;
		}
		
		public Unit GetUnitById( int id )
		{			
			foreach( Unit unit in _units )
			{
				if( unit.UnitId == id)
					return unit;
			}
			
			return null;
		}
		
		private int CreateUnitId()
		{			
			// The search starts at the unit count plus 7 and steps by 7 until it finds a free id.
			// In LoadUnits the first unit gets 7 (count 0) and the second 8 (count 1); if 8 were
			// taken, the next try would be 15.
			int id = ( Units.Count + 7 );
			
			while( !CheckUnitId( id ) )
				id += 7;

			return id;
		}
		
		private bool CheckUnitId( int id )
		{
			foreach( Unit unit in Units )
			{
				if( unit.UnitId == id )
					return false;
			}
			
			return true;
		}
		
		public ControlPanel GetControlPanelById( int id )
		{
			foreach( ControlPanel cPanel in controlPanels )
			{
				if( cPanel.Id == id )
					return cPanel;
			}
			
			return null;
		}
		
		public string GetDescriptorByCodeName( string codeName )
		{
			// Reads the list file on every call, and that read may rewrite the file.
			foreach( KeyValuePair<string, string> item in LoadInstalledUnits() )
			{
				if( item.Key == codeName)
					return item.Value;
			}
			
			return string.Empty;
		}
		
		public Dictionary<string, string> LoadInstalledUnits()
		{
			Dictionary<string, string> data = new Dictionary<string, string>();
			
			bool save = false;
			
			if( File.Exists(UNITLIST_FILE) )
			{
				foreach( string str in File.ReadAllLines(UNITLIST_FILE) )
				{
					// Each line is "code;descriptor". Lines with no ';' are skipped, and fields
					// after the second are dropped.
					string[] splitter = str.Split(";".ToCharArray());
					
					if( splitter.Length > 1 )
					{
						string descriptor = splitter[1];
						
						if( descriptor.Contains("|Current|") )
						{
							// For example, "|Current|Units" becomes the startup directory, a
							// separator, then "Units". Any replacement makes the whole list be
							// written back in resolved form.
							descriptor = descriptor.Replace("|Current|", Application.StartupPath + Path.DirectorySeparatorChar);
							save = true;
						}
						
						// A code listed twice makes Dictionary.Add throw ArgumentException out of
						// this method.
						data.Add( splitter[0], descriptor );
					}
				}						
			}
			
			if( save )
				SaveInstalledUnits( data );
						
			return data;
		}
		
		public void SaveInstalledUnits( Dictionary<string, string> data )
		{
        	// CreateText overwrites the file, and entries are written in the dictionary's
        	// enumeration order.
        	StreamWriter stream = File.CreateText(UNITLIST_FILE);	        		
			
			foreach( KeyValuePair<string, string> item in data )
				stream.WriteLine("{0};{1}", item.Key, item.Value);
			
			stream.Close();
		}
	
		public void InstallUnit( string fileName, string style )
		{
			if( File.Exists( UPDATEMANAGER_PATH) ) 
			{
				Process unitInstaller = new Process();
				// Spaces in the file name become "%%" so the name reaches UpdateManager as one
				// argument. The process is started without waiting for it.
				ProcessStartInfo program = new ProcessStartInfo(UPDATEMANAGER_PATH, fileName.Replace(" ", "%%") + " install " + style);
				unitInstaller.StartInfo = program;
				unitInstaller.Start();
			}
			else
			{
				Msg.ShowError("Správce aktualizací " + UPDATEMANAGER_PATH + " nebyl nalezen.");
			}
		}
		
		public void UinstallUnit( string descriptor )
		{
			if( File.Exists( UPDATEMANAGER_PATH) ) 
				Process.Start(UPDATEMANAGER_PATH, descriptor.Replace(" ", "%%") + " uinstall");
			else
				Msg.ShowError("Správce aktualizací " + UPDATEMANAGER_PATH + " nebyl nalezen.");
		}
		
		public void LoadUnits( int listViewWidth, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu)
		{					
			foreach( KeyValuePair<string, string> item in LoadInstalledUnits() )
			{
				try 
				{
					// The dll name comes from the list code and must match the Code the created
					// instance reports.
					string currFile = UNITS_DIR + "\\" + item.Key + ".dll";
					
					if( File.Exists( currFile ) )
					{										
						Assembly mAssembly = Assembly.LoadFile( currFile );
						
						// A missing type makes CreateInstance return null, and reading Code then
						// throws NullReferenceException; a type not implementing IUnit throws
						// InvalidCastException. Each failure is caught below, shows a message and
						// skips only that unit.
						IUnit iunit = (IUnit) mAssembly.CreateInstance( CLASS_NAME );				
						
						if( item.Key == iunit.Code)
						{
							Unit unit = new Unit(currFile);
							
							unit.UnitInterface = iunit;
							// Ids are assigned before any Load call, so each unit receives its
							// final id in Load.
							unit.UnitId = CreateUnitId();

							this.Units.Add( unit );													
						}
						else
							throw new Exception("Nesouhlasí podpis jednotky.");
					}
					else
						throw new Exception("Soubor " + currFile + " nebyl nalezen");			
				} 
				catch( Exception err ) 
				{
					string errorMessage = "Jednotka " + item.Key + " nebyla nečtena:" + err.Message;		               	 
				    
					Msg.ShowStop(errorMessage);
				}					
			}
			
			// Failed units are collected here and removed after the loop, because removing from
			// Units while enumerating it would throw.
			List<Unit> delUnits = new List<Unit>();	            		
			
			foreach( Unit unit in this.Units )
			{			
				// Units receive this object as host here, so they can call CreateControlPanel and
				// the item methods during Load.
				if( !unit.UnitInterface.Load( unit.UnitId, listViewWidth, this, new AppMsg(), ref mainMenu, ref contextMenu ) )
				{												
					string errorMessage = "Jednotka " + unit.Code + " nebyla spuštěna.";
					
					delUnits.Add( unit );
					
					Msg.ShowStop(errorMessage);	            	
				}
			}
			
			//vymaže "neaktivní jednotky"
			foreach( Unit delUnit in delUnits )
				this.Units.Remove( delUnit );								
			delUnits.Clear();
			
			//všechny jednotky mají načtené ostatní jednotky.
			IUnit[] iunits = new IUnit[ this.Units.Count ];
			
			// AllUnitsLoaded runs only after failed units are removed. Every remaining unit gets
			// the same array, which includes itself.
			for( int i = 0; i < iunits.Length; ++i )
				iunits[i] = this.Units[i].UnitInterface;
			
			this.Units.ForEach( u => u.UnitInterface.AllUnitsLoaded(iunits));		
		}
		
		public void CloseUnits()
		{
			// Units are closed in list order, and an exception from one stops the rest.
			foreach( Unit unit in this.Units )
				unit.UnitInterface.Close();
		}
		
		public void OpenBrowser( string command )
		{
			try
            {
				// The command goes to the shell, so a URL opens in the default handler. Any
				// failure shows one fixed message.
				Process.Start(new ProcessStartInfo(command));    				
			} 
			catch(Exception) 
			{
				Msg.ShowError("Nemohu otevřít prohlížeč");
			}   
		}
		
		public List<ControlPanel> ControlPanels
		{
			get
			{
				return controlPanels;
			}
		}
		
		public SelectedItem SelectedItem
		{
			get
			{
				return _selectedItem;
			}
			set
			{
				_selectedItem = value;
			}
		}
		
		public int SelectedUnitId
		{
			get
			{
				return _selectedUnitId;
			}
			set
			{
				_selectedUnitId = value;
			}
		}
		
		public List<Unit> Units
		{
			get
			{	
				return _units;
			}
			set
			{
				_units = value;
			}
		}		
		
		public override string ToString()
		{
			return "ProcessCommander.AppBase.ApplicationObject";
		}
		
		public void Dispose()
		{
			// Units and panels are only removed from their lists, not disposed.
			// SelectedItem.Dispose clears the selection collection it references.
			_settings.Dispose();					
			_units.Clear();																													
			_selectedItem.Dispose();
			controlPanels.Clear();
		}
	}
}
