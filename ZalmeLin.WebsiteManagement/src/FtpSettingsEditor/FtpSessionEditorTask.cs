/*
 * Lets the user edit a single FTP connection as one step of an edit flow. SetUp takes the object
 * being edited from ObjectEditor, casts it to FtpConnectionSettings, and keeps it in
 * FTPConnection. The public properties read and write that object directly. Validate runs the base
 * checks first and then the settings' own checks. The constructor only sets the task title.
 */
namespace ZalmeLin.WebsiteManagement.FtpSettingsEditor
{
	using System.Collections;
	using System.Resources;
	using ZalmeLin.Framework;
	using ZalmeLin.Framework.EditFlow;
	
	public class FtpSessionEditorTask : ZalmeLin.Framework.EditFlow.Task
	{
	    protected ArrayList FTPConnections 
        {
            get { return ftpConnections; }
            set { ftpConnections = value; }
        }

	    protected FtpConnectionSettings FTPConnection 
        {
            get { return ftpConnection; }
            set { ftpConnection = value; }
        }

	    /// <summary>
	    /// These properties store nothing themselves and pass every read and write to
	    /// FTPConnection. That field starts as null, so using any of them before SetUp throws a
	    /// NullReferenceException.
	    /// </summary>
	    public string Server 
	    {
	        get { return FTPConnection.Server; }
	        set { FTPConnection.Server = value; }
	    }
	    
	    public int Port 
        {
	        get { return FTPConnection.Port; }
	        set { FTPConnection.Port = value; }
	    }
	    
	    public string UserName 
        {
	        get { return FTPConnection.UserName; }
	        set { FTPConnection.UserName = value; }
	    }
	   	
        public string Password 
	    {
	        get { return FTPConnection.Password; }
	        set { FTPConnection.Password = value; }
	    }
	    
	    public int Timeout 
        {
	        get { return FTPConnection.Timeout; }
	        set { FTPConnection.Timeout = value; }
	    }
	    
	    public string PublishDirectory 
	    {
	        get { return FTPConnection.PublishDirectory; }
	        set { FTPConnection.PublishDirectory = value; }
	    }

	    public string FTPRoot 
        {
	        get { return FTPConnection.FTPRoot; }
	        set { FTPConnection.FTPRoot = value; }
	    }

	    public bool Passive
	    {
	        get { return FTPConnection.Passive; }
            set { FTPConnection.Passive = value; }	        
	    }

	    FtpConnectionSettings ftpConnection = null;
	    ArrayList ftpConnections = null;

		public FtpSessionEditorTask() 
		{
		    InitializeComponent();
		}

	    protected override void SetUp()
	    {
	        base.SetUp ();
	        // If ObjectEditor is editing an object of another type, this cast throws
	        // InvalidCastException.
	        FTPConnection = (FtpConnectionSettings)ObjectEditor.BeginEditAll();
	    }


        private void InitializeComponent()
        {
            TaskTitle = "FTP Settings";
        }

        public override void Validate()
        {
            base.Validate ();
            // Any failure in the connection settings' own checks shows up only after the base
            // checks have passed.
            FTPConnection.Validate();
        }
	}
}
