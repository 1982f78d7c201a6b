/*
 * Fills in an error page for data source failures. Page_Load checks the request's current error
 * against two data source exception types and picks the header and message text from the shared
 * message resources. It then points the hyperlink at an admin console on the host the request came
 * in on.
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
    


    public class errors_datasource : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.Label HeaderLabel;
        
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
        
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
            
	// Context.Error holds the exception being handled for this request. A not-found error blanks
	// the header and puts the data source name into the message text.
	if(Context.Error is IBM.TUAM.Exceptions.DataSourceNotFoundException)
	{
		IBM.TUAM.Exceptions.DataSourceNotFoundException ex = Context.Error as IBM.TUAM.Exceptions.DataSourceNotFoundException;
		HeaderLabel.Text = "";
		ErrorLabel.Text = string.Format(IBM.TUAM.Messages.DataAccessMessages.DATASOURCE_DOES_NOT_EXIST_ERROR, ex.DatasourceName);
	}
	else if(Context.Error is IBM.TUAM.Exceptions.DataSourceInvalidException)
	{
		IBM.TUAM.Exceptions.DataSourceInvalidException ex = Context.Error as IBM.TUAM.Exceptions.DataSourceInvalidException;
		HeaderLabel.Text = string.Format(IBM.TUAM.Messages.WebLabels.InvalidDatasource, ex.DatasourceName);
		ErrorLabel.Text = IBM.TUAM.Messages.DataAccessMessages.DATASOURCE_ACCESS_ERROR;
	}

	// This runs whatever the error type is. The link keeps the host name the browser used but
	// switches to plain http on the fixed port 11052.
	HyperLink.NavigateUrl = String.Format("http://{0}:11052/ibm/console", Request.Url.Host);
	HyperLink.Text = IBM.TUAM.Messages.WebLabels.AdminConsole;

        }
        
        public errors_datasource() {
        }
    }
}
