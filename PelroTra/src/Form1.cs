/*
 * A partial Windows Forms class whose constructor runs the designer setup, then creates its
 * secondary dialogs and forms and stores them in fields. It also starts with an empty connection
 * string, no current call and no TAPI address. DisposeComponents releases the designer's component
 * container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JulMar.Tapi3;
using LotusNotesIntegrator;

namespace PelroTra{
	public partial class Form1 : System.Windows.Forms.Form{

		public Form1(){

		   try{
		   //
		   // Required for Windows Form Designer support
		   //
		   InitializeComponent();
		   // Each dialog and form is built once here, after InitializeComponent, and kept in a
		   // field.
		   infodialog = new InfoDialog();
		   einstellungendialog = new EinstellungenDialog();
		   tooldialog = new ToolDialog();
		   addialog = new tooladdialog();
		   svasdialog = new saveasdialog();
		   dbform = new DBForm();
			kundenartikelform = new KundenArtikelForm();
			artikelform = new ArtikelForm();
			artikelchangeform = new ArtikelChangeForm();
			kundenbrowserform = new KundenBrowserForm();
			repauftragform = new RepAuftragForm();
			abnahmeprotform = new abnahmeprot();
			logindialog = new Logindialog();
			pwwdhdialog = new PWWdhDialog();
			addonform = new AddonForm();
			emailsendform = new emailform();
			// The array has a fixed capacity of 5000 entries, and each entry is null until
			// assigned.
			srvsynckdar = new string[5000];
                        kundendatendrucken = new KundendatenDrucken();
			dfueverbindung = "";
            currCall = null;
            tapiaddr = null;
			}
		   catch (Exception){
			// A bare throw rethrows the exception with its original stack trace, so this catch
			// adds no handling.
			throw;
			}
		}
	    private void DisposeComponents(){
		    // The container stays null when the designer registered no components.
		    if (components != null) {
		        components.Dispose();
		    }
		}
	}
}
