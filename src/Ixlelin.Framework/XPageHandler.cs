using System;
using System.IO;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework
{
	/// <summary>
	/// The handler of *.aspx: the page's name is the screen's UID; it creates the action
	/// Ixlelin.UserPanel.&lt;UID&gt;UI and runs its OnInit, Process and Render.
	/// </summary>
	public class XPageHandler : IHttpHandler
	{
		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			string cUID_CODE = Path.GetFileNameWithoutExtension(objHttpContext.Request.Url.AbsolutePath);
			Type objType = typeof(XPageHandler).Assembly.GetType("Ixlelin.UserPanel." + cUID_CODE + "UI");
			if (objType == null || !typeof(BaseAction).IsAssignableFrom(objType))
			{
				objHttpContext.Response.StatusCode = 404;
				return;
			}
			BaseAction objAction = (BaseAction) Activator.CreateInstance(objType);
			objAction.OnInit(objHttpContext);
			objAction.Process();
			objHttpContext.Response.ContentType = "text/html";
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			objAction.Render(objTextWriter);
			objTextWriter.Flush();
		}
	}
}
