/*
 * Renders a general error page. Page_Load traces its start and the type of the exception stored
 * under the "error" key in Context.Items. It then tests that exception against four known types in
 * order and sets the heading, message and hyperlink to match. An unknown exception gets the
 * general error text with the link hidden, and a missing entry clears both labels. Several message
 * resources contain newline characters, which are turned into HTML line breaks before display.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.Caching;
    


    public class errors_error : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.Label HeadingLabel;
        
        protected global::System.Web.UI.WebControls.Label MessageLabel;
        
        protected global::System.Web.UI.WebControls.HyperLink HyperLink;
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            
	IBM.TUAM.Common.Trace.Write(this.GetType(), "Page_Load", "Start page load");
	// The trace records the exception's type name, or the word null, so the branch taken below can
	// be matched in the trace output.
	IBM.TUAM.Common.Trace.Write(this.GetType(), "Page_Load", string.Format("Items[Error]={0}", Context.Items["error"] == null ? "null" : Context.Items["error"].GetType().Name));

	// The exception is read from Context.Items rather than Context.Error, so the caller must store
	// it under the lowercase key "error". An entry that is not an Exception becomes null and falls
	// through to the general message.
	if (Context.Items["error"] != null) 
	{
		// Check error type to display appropriate message
		System.Exception e1 = Context.Items["error"] as System.Exception;

		if (e1 is IBM.TUAM.Exceptions.ReportViewerNotFoundException)
		{
		    HeadingLabel.Text = IBM.TUAM.Messages.WebLabels.ReportViewerNotFound;
		    // Label text is rendered as HTML, so each newline in the resource string becomes a <br
		    // /> tag to keep the line breaks visible.
		    MessageLabel.Text = IBM.TUAM.Messages.SharedMessages.REPORT_VIEWER_NOT_FOUND_ERROR.Replace("\n", "<br />");
		    HyperLink.Text = IBM.TUAM.Messages.WebLabels.DownloadReportViewer;
		    HyperLink.NavigateUrl = "http://www.microsoft.com/downloads/details.aspx?FamilyId=E7D661BA-DC95-4EB3-8916-3E31340DDC2C";
	    }
	    else if (e1 is IBM.TUAM.Exceptions.RegistryAccessException)
	    {        
		    HeadingLabel.Text = IBM.TUAM.Messages.WebLabels.RegistryAccessHeading;
		    MessageLabel.Text = IBM.TUAM.Messages.SharedMessages.REGISTRY_ACCESS_ERROR;
		    HyperLink.Visible = false;
		}		
		else if (e1 is IBM.TUAM.Exceptions.DataSourceNotFoundException)
		{
			IBM.TUAM.Exceptions.DataSourceNotFoundException ex = e1 as IBM.TUAM.Exceptions.DataSourceNotFoundException;
			
			HeadingLabel.Text = String.Format(IBM.TUAM.Messages.WebLabels.DataSourceNotFound, ex.DatasourceName);
			MessageLabel.Text = String.Format(IBM.TUAM.Messages.DataAccessMessages.DATASOURCE_DOES_NOT_EXIST_ERROR, ex.DatasourceName);
			HyperLink.Text = IBM.TUAM.Messages.WebLabels.AdminConsole;
			HyperLink.NavigateUrl = String.Format("http://{0}:11052/ibm/console", Request.Url.Host);
		}
		else if (e1 is IBM.TUAM.Exceptions.DataSourceInvalidException)
		{
			IBM.TUAM.Exceptions.DataSourceInvalidException ex = e1 as IBM.TUAM.Exceptions.DataSourceInvalidException;
			
			HeadingLabel.Text = String.Format(IBM.TUAM.Messages.WebLabels.InvalidDatasource, ex.DatasourceName);
			
			// Check connection type to display appropriate message
			string message = IBM.TUAM.Messages.SharedMessages.DATASOURCE_INVALID_ERROR;
			// The message variant depends on the reporting data source's settings, not on the
			// exception. Connection type 3, or connection type 1 with platform type 3, selects
			// another text; any other combination keeps the default invalid-data-source text.
			IBM.TUAM.Common.DataSource ds = IBM.TUAM.Common.DataSource.ReportingDataSource;
			
			if(ds.ConnectionType == 3)
			{
			    // Oracle...
				message = IBM.TUAM.Messages.SharedMessages.DATASOURCE_INVALID_ORACLE_ERROR;
			}
			else if(ds.ConnectionType == 1 && ds.PlatformType == 3)
			{
			    // zOS...
				message = IBM.TUAM.Messages.SharedMessages.DATASOURCE_INVALID_ZOS_ERROR;
			}
			
			// Newlines are replaced before formatting, so the data source name goes into the
			// converted text at placeholder {0}.
			MessageLabel.Text = String.Format(message.Replace("\n", "<br />"), ex.DatasourceName);
			
			HyperLink.Text = IBM.TUAM.Messages.WebLabels.AdminConsole;
			HyperLink.NavigateUrl = String.Format("http://{0}:11052/ibm/console", Request.Url.Host);
		}
		else
		{
		    // Display general web error message for all other errors.
		    HeadingLabel.Text = IBM.TUAM.Messages.WebLabels.ErrorHeading;
		    MessageLabel.Text = IBM.TUAM.Messages.SharedMessages.GENERAL_WEB_ERROR.Replace("\n", "<br />");
		    HyperLink.Visible = false;
		}	
	}
	else
	{
		HeadingLabel.Text = "";
		MessageLabel.Text = "";
		HyperLink.Visible = false;
	}

        }
        
        public errors_error() {
        }
    }
}
