/*
 * Builds a fixed list of six home-page menu options for a GeneXus web application and returns it
 * to the caller as a collection. Callers either run it synchronously through execute or
 * executeUdp, or start it on a thread pool thread through executeSubmit. The synchronous path
 * creates the collection, clears working fields in initialize and then fills the collection in
 * executePrivate. Each option is a new item whose title, icon class, type, size and, for most,
 * page link, description and themed image are set in turn. The run ends in cleanup, which closes
 * database connections only when this instance created its own context.
 */
using System;
using System.Threading;
using GeneXus;

using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Xml.Serialization;
namespace GeneXus.Programs.wwpbaseobjects {
   public class gethomemodulessample : GXProcedure
   {
      /// <summary>
      /// Standalone entry: creates and owns a fresh context, loads its data stores and sets the
      /// default theme, which later decides the themed image path that GetImagePath returns.
      /// </summary>
      public gethomemodulessample( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Used when called from another program: shares that caller's context, and IsMain false
      /// keeps cleanup from closing the caller's connections.
      /// </summary>
      public gethomemodulessample( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// The collection must exist before executePrivate runs, since every option is added to it.
      /// initialize runs between those two steps to clear the image fields and the error code.
      /// </summary>
      public void execute( out GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem> aP0_Gxm2rootcol )
      {
         this.Gxm2rootcol = new GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem>( context, "HomeModulesSDTItem", "PortalCorredores");
         initialize();
         executePrivate();
         aP0_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// Same run as execute, but it returns the collection instead of passing it through an out
      /// parameter.
      /// </summary>
      public GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem> executeUdp( )
      {
         execute(out aP0_Gxm2rootcol );
         return Gxm2rootcol ;
      }

      /// <summary>
      /// Fills a separate instance on a thread pool thread, with the caller's culture carried over
      /// and its submit configuration copied into the new context. The method returns without
      /// waiting for that work.
      /// </summary>
      public void executeSubmit( out GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem> aP0_Gxm2rootcol )
      {
         gethomemodulessample objgethomemodulessample;
         objgethomemodulessample = new gethomemodulessample();
         objgethomemodulessample.Gxm2rootcol = new GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem>( context, "HomeModulesSDTItem", "PortalCorredores");
         objgethomemodulessample.context.SetSubmitInitialConfig(context);
         objgethomemodulessample.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objgethomemodulessample);
         aP0_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// Thread pool entry point, where the state object is the instance queued by executeSubmit.
      /// Any failure is written to the event log and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gethomemodulessample)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw;
         }
      }

      void executePrivate( )
      {
         // Every option follows the same steps: make a new item, add it to the root collection,
         // then set its fields. Because one field holds the current item, each assignment below
         // applies to the item just added.
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         Gxm1homemodulessdt.gxTpr_Optiontitle = "Po\u0301lizas";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fa fa-university";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 1;
         Gxm1homemodulessdt.gxTpr_Optionwclink = "polizas.aspx";
         Gxm1homemodulessdt.gxTpr_Optiondescription = "polizas";
         Gxm1homemodulessdt.gxTpr_Optionlinksd = "sd:portalcorredorpolizas";
         // The image is looked up twice with the same key and current theme: once as a path for
         // Optionicon, and once converted with PathToUrl for Optionicon_gxi.
         AV7Image = (string)(context.GetImagePath( "652e03f8-40f3-4bdb-a65e-5f61fff6a9cc", "", context.GetTheme( )));
         AV12Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( "652e03f8-40f3-4bdb-a65e-5f61fff6a9cc", "", context.GetTheme( )));
         Gxm1homemodulessdt.gxTpr_Optionicon = AV7Image;
         Gxm1homemodulessdt.gxTpr_Optionicon_gxi = AV12Image_GXI;
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         Gxm1homemodulessdt.gxTpr_Optiontitle = "Po\u0301lizas no documentadas";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fa fa-briefcase";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 1;
         Gxm1homemodulessdt.gxTpr_Optionwclink = "primas.aspx";
         Gxm1homemodulessdt.gxTpr_Optiondescription = "primas";
         AV7Image = (string)(context.GetImagePath( "d04a7ef4-83df-4885-8d5a-83a2f180051b", "", context.GetTheme( )));
         AV12Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( "d04a7ef4-83df-4885-8d5a-83a2f180051b", "", context.GetTheme( )));
         Gxm1homemodulessdt.gxTpr_Optionicon = AV7Image;
         Gxm1homemodulessdt.gxTpr_Optionicon_gxi = AV12Image_GXI;
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         Gxm1homemodulessdt.gxTpr_Optiontitle = "Cuotas";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fa fa-credit-card";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 1;
         Gxm1homemodulessdt.gxTpr_Optionwclink = "cuotas.aspx";
         Gxm1homemodulessdt.gxTpr_Optiondescription = "cuotas";
         Gxm1homemodulessdt.gxTpr_Optionlinksd = "sd:portalcorredorcuotas";
         AV7Image = (string)(context.GetImagePath( "e22b6850-20fb-4eee-bb16-3b995e19463b", "", context.GetTheme( )));
         AV12Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( "e22b6850-20fb-4eee-bb16-3b995e19463b", "", context.GetTheme( )));
         Gxm1homemodulessdt.gxTpr_Optionicon = AV7Image;
         Gxm1homemodulessdt.gxTpr_Optionicon_gxi = AV12Image_GXI;
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         // This option is shown as disabled only through markup: the title carries inline styles
         // and the icon class adds fa-disabled. It has size 2 and sets no link, description or
         // image, so those fields keep the new item's starting values.
         Gxm1homemodulessdt.gxTpr_Optiontitle = "<span style='color: currentColor;  cursor: not-allowed;  opacity: 0.5;  text-decoration: none;'>Comisiones</span>";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fa-disabled fa fa-tasks";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 2;
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         // This title uses a precomposed accented letter, while the first two titles write the
         // accent as a combining mark after the o.
         Gxm1homemodulessdt.gxTpr_Optiontitle = "Estad\u00edsticas";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fas fa-chart-bar";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 1;
         Gxm1homemodulessdt.gxTpr_Optionwclink = "estadistica.aspx";
         Gxm1homemodulessdt.gxTpr_Optiondescription = "Estadistica";
         AV7Image = (string)(context.GetImagePath( "2e2f6cbe-9aec-46ea-8e0f-9838700a51b2", "", context.GetTheme( )));
         AV12Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( "2e2f6cbe-9aec-46ea-8e0f-9838700a51b2", "", context.GetTheme( )));
         Gxm1homemodulessdt.gxTpr_Optionicon = AV7Image;
         Gxm1homemodulessdt.gxTpr_Optionicon_gxi = AV12Image_GXI;
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context) ;
         Gxm2rootcol.Add(Gxm1homemodulessdt, 0);
         Gxm1homemodulessdt.gxTpr_Optiontitle = "Solicitudes";
         Gxm1homemodulessdt.gxTpr_Optioniconthemeclass = "fas fa-file-alt";
         Gxm1homemodulessdt.gxTpr_Optiontype = 1;
         Gxm1homemodulessdt.gxTpr_Optionsize = 1;
         Gxm1homemodulessdt.gxTpr_Optionwclink = "salesforce.aspx";
         Gxm1homemodulessdt.gxTpr_Optiondescription = "Salesforce";
         AV7Image = (string)(context.GetImagePath( "4a888683-3964-424f-ada9-e25886021527", "", context.GetTheme( )));
         AV12Image_GXI = GXDbFile.PathToUrl( context.GetImagePath( "4a888683-3964-424f-ada9-e25886021527", "", context.GetTheme( )));
         Gxm1homemodulessdt.gxTpr_Optionicon = AV7Image;
         Gxm1homemodulessdt.gxTpr_Optionicon_gxi = AV12Image_GXI;
         // Runs only after all six options are added, so closing connections and exiting happen
         // once the collection is filled.
         cleanup();
      }

      /// <summary>
      /// Connections are closed only when IsMain is true, which holds only for an instance built
      /// with the parameterless constructor.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Gx_err is reset to zero so that an earlier error code left in a shared context does not
      /// carry into this run.
      /// </summary>
      public override void initialize( )
      {
         Gxm1homemodulessdt = new SdtHomeModulesSDT_HomeModulesSDTItem(context);
         AV7Image = "";
         AV12Image_GXI = "";
         context.Gx_err = 0;
      }

      private string AV12Image_GXI ;
      private string AV7Image ;
      private GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem> aP0_Gxm2rootcol ;
      private SdtHomeModulesSDT_HomeModulesSDTItem Gxm1homemodulessdt ;
      private GXBaseCollection<SdtHomeModulesSDT_HomeModulesSDTItem> Gxm2rootcol ;
   }

}
