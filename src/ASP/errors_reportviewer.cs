/*
 * Shows a fixed report-viewer-not-found page. Page_Load sets the heading, the message and the
 * download link text from shared message resources, without reading any error object from the
 * request.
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
    


    public class errors_reportviewer : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.Label NotFoundLabel;
        
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
        
        protected global::System.Web.UI.WebControls.HyperLink DownloadHyperLink;
        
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
            
	NotFoundLabel.Text = IBM.TUAM.Messages.WebLabels.ReportViewerNotFound;
	// Newlines in the resource message become <br /> tags so its line breaks survive the label's
	// HTML rendering, the same as for this message on the general error page.
	ErrorLabel.Text = IBM.TUAM.Messages.SharedMessages.REPORT_VIEWER_NOT_FOUND_ERROR.Replace("\n", "<br />");
	DownloadHyperLink.Text = IBM.TUAM.Messages.WebLabels.DownloadReportViewer;

        }
        
        public errors_reportviewer() {
        }
    }
}
