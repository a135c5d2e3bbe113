/* Stand-in for the GeneXus runtime (GxClasses): the web objects' base classes, with only the members that this
   application's objects call. A web panel is the IHttpHandler that ASP.NET calls. Not GeneXus's code. */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Application;
using GeneXus.Encryption;
using GeneXus.Utils;

namespace GeneXus.Http
{
	public abstract class GXHttpHandler : IHttpHandler
	{
		protected IGxContext context;
		protected bool IsMain;
		protected bool isStatic;
		bool ajaxCallMode;
		string[] parms;
		int nextPar;

		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest( HttpContext httpContext )
		{
			context.HttpContext = httpContext;
			if ( context.isAjaxRequest( ) )
			{
				httpContext.Response.ContentType = "application/json";
			}
			webExecute();
		}

		public abstract void webExecute( );

		protected virtual void createObjects( )
		{
		}

		public virtual void initialize( )
		{
		}

		protected msglist GX_msglist
		{
			get { return context.GX_msglist; }
		}

		/* The URL's parameters, comma-separated and each URL-encoded, one after another; "" past the last. */
		protected string GetNextPar( )
		{
			if ( parms == null )
			{
				parms = (context.HttpContext.Request.ServerVariables["QUERY_STRING"] ?? "").Split( ',');
			}
			return nextPar < parms.Length ? HttpUtility.UrlDecode( parms[nextPar++]) : "";
		}

		/* This site's URLs are not encrypted. */
		protected string DecryptAjaxCall( string parm )
		{
			return parm;
		}

		protected bool IsValidAjaxCall( bool insideAjaxCall )
		{
			return ! insideAjaxCall || context.isAjaxRequest( );
		}

		/* No method of this application is called dynamically. */
		protected void dyncall( string methodName )
		{
			context.HttpContext.Response.StatusCode = 404;
		}

		protected void setAjaxCallMode( )
		{
			ajaxCallMode = true;
		}

		protected void setAjaxEventMode( )
		{
			ajaxCallMode = true;
		}

		protected bool isAjaxCallMode( )
		{
			return ajaxCallMode;
		}

		protected void enableOutput( )
		{
			context.OutputEnabled = true;
		}

		protected void disableOutput( )
		{
			context.OutputEnabled = false;
		}

		protected void flushBuffer( )
		{
			context.HttpContext.Response.Flush();
		}

		protected string formatLink( string link )
		{
			return context.convertURL( link);
		}

		protected string UrlEncode( string s )
		{
			return HttpUtility.UrlEncode( s);
		}

		protected string cgiGet( string name )
		{
			return context.HttpContext.Request.Form[name] ?? "";
		}

		protected object getParm( Object[] obj, int index )
		{
			return obj[index];
		}

		protected void AddThemeStyleSheetFile( string prefix, string file, string query )
		{
			context.WriteHtmlTextNl( "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + HttpUtility.HtmlAttributeEncode( prefix + file + query) + "\">");
		}

		/* The session's key, that the client encrypts its ajax calls with. */
		protected void SendAjaxEncryptionKey( )
		{
			GxWebStd.gx_hidden_field( context, "GX_AJAX_KEY", Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( )));
		}

		/* This application has no web components. */
		protected void SendComponentObjects( )
		{
		}

		/* Server commands are only sent to ajax requests, by DispatchAjaxCommands. */
		protected void SendServerCommands( )
		{
		}

		protected void SendState( )
		{
			GxWebStd.gx_hidden_field( context, "GX_STATE", new JavaScriptSerializer().Serialize( context.httpAjaxContext.values));
		}
	}

	public abstract class GXDataArea : GXHttpHandler
	{
		public abstract short ExecuteStartEvent( );
		public abstract void RenderHtmlHeaders( );
		public abstract void RenderHtmlOpenForm( );
		public abstract void RenderHtmlContent( );
		public abstract void RenderHtmlCloseForm( );
		public abstract void DispatchEvents( );
		public abstract bool HasEnterEvent( );
		public abstract String GetPgmname( );
		public abstract String GetPgmdesc( );
		public abstract GXWebForm GetForm( );
		public abstract String GetSelfLink( );
		public abstract void initialize_properties( );
		public abstract void setparameters( Object[] obj );
		public abstract string getresponse( string sGXDynURL );
	}

	public abstract class GXMasterPage : GXHttpHandler
	{
		GXDataArea dataArea;

		public void setDataArea( GXDataArea dataArea, bool isMasterPageAjax )
		{
			this.dataArea = dataArea;
		}

		protected GXDataArea getDataAreaObject( )
		{
			return dataArea;
		}

		public abstract void master_styles( );
	}

	public class GXWebForm
	{
		public GxMetaCollection Meta = new GxMetaCollection();
		public GxMetaCollection Metaequiv = new GxMetaCollection();
		public GxStringCollection Jscriptsrc = new GxStringCollection();
		public string Internalname = "";
		public string Caption = "";
		public string Headerrawhtml = "";
		public string Background = "";
		public int Backcolor;
	}

	public class GxMetaCollection : List<string[]>
	{
		public void addItem( string name, string content, int type )
		{
			Add( new string[] { name, content});
		}
	}

	public class GxStringCollection : List<string>
	{
		public string Item( int index )
		{
			return this[index - 1];
		}
	}
}
