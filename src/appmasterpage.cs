using GeneXus.Data;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Utils;
using System;

namespace GeneXus.Programs
{
	/// <summary>
	/// Wraps a data area object's page in a shared frame: its start event and posted events run
	/// first, then its headers, form and content are written inside a titled MasterPage div.
	/// </summary>
	public class appmasterpage : GXMasterPage, System.Web.SessionState.IRequiresSessionState
	{
		public appmasterpage( )
		{
			context = new GxContext(  );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		public appmasterpage( IGxContext context )
		{
			this.context = context;
			// IsMain stays false here, so cleanup leaves the caller's connections open.
			IsMain = false;
		}

		public void release( )
		{
		}

		protected override void createObjects( )
		{
		}

		public override void webExecute( )
		{
			if ( ( initialized == 0 ) )
			{
				createObjects();
				initialize();
			}
			PA022( ) ;
			// PA022 switches to Ajax call mode when the data area's start event returns nonzero,
			// and then no page is rendered.
			if ( ( GxWebError == 0 ) && ! isAjaxCallMode( ) )
			{
				WS022( ) ;
				WE022( ) ;
			}
			cleanup();
		}

		protected void PA022( )
		{
			// nDonePA makes the data area's start event run at most once per instance.
			if ( nDonePA == 0 )
			{
				/* Execute the data area's Start event */
				if ( getDataAreaObject().ExecuteStartEvent() != 0 )
				{
					setAjaxCallMode();
				}
				nDonePA = 1;
			}
		}

		protected void WS022( )
		{
			START022( ) ;
			EVT022( ) ;
		}

		protected void START022( )
		{
			context.wbGlbDoneStart = 0;
			/* Execute user event: Start */
			E11022 ();
			context.wbGlbDoneStart = 1;
		}

		protected void E11022( )
		{
			/* Start Routine */
		}

		protected void EVT022( )
		{
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
				// Events are dispatched only on a POST when no redirect location is pending and
				// nUserReturn is not 1.
				if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
				{
					/* Read the data area's events. */
					getDataAreaObject().DispatchEvents();
				}
			}
		}

		protected void WE022( )
		{
			if ( context.isAjaxRequest( ) )
			{
				disableOutput();
			}
			// When gx_redirect returns true, none of the HTML below is written.
			if ( ! GxWebStd.gx_redirect( context) )
			{
				getDataAreaObject().RenderHtmlHeaders();
				getDataAreaObject().RenderHtmlOpenForm();
				context.WriteHtmlTextNl( "<div id=\"MAINTABLE\" class=\"MasterPage\">") ;
				context.WriteHtmlText( "<h1 class=\"MasterTitle\">") ;
				// The heading text is the data area's program description, written with
				// SendWebValue.
				context.SendWebValue( getDataAreaObject().GetPgmdesc()) ;
				context.WriteHtmlTextNl( "</h1>") ;
				getDataAreaObject().RenderHtmlContent();
				context.WriteHtmlTextNl( "</div>") ;
				getDataAreaObject().RenderHtmlCloseForm();
				context.WriteHtmlTextNl( "</body>") ;
				context.WriteHtmlTextNl( "</html>") ;
			}
		}

		public override void master_styles( )
		{
			/* The master page adds no style sheets of its own. */
		}

		public void cleanup( )
		{
			flushBuffer();
			// Only the instance that built its own context closes its connections.
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
		}

		public override void initialize( )
		{
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		private short initialized ;
		private short GxWebError ;
		private short nDonePA ;
	}

}
