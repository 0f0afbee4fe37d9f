/*
 * Each time the page appears, it waits briefly and then copies fourteen fields of the shared
 * current customer, as text, into the controls of the same names.
 */
using FakturaMobile.Data;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics.Text;
using System;
using System.Threading.Tasks;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace FakturaMobile.Forms
{
    public partial class CustomerDetail : ContentPage
    {
        public CustomerDetail()
        {
            // Builds the named controls from the XAML, so they exist before OnAppearing fills
            // them.
            InitializeComponent();
        }

        // Wenn die Seite angezeigt wird...
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // The await hands control back to the caller, so the page shows first and the values
            // arrive about 100 ms later.
            await Task.Delay(100);
            // Global.CurrentCustomer must be set before this page appears, and every field read
            // here must be non-null, because ToString is called on each one directly.
            KUID.Text = Data.Global.CurrentCustomer.KUID.ToString();
            KUANREDE.Text = Data.Global.CurrentCustomer.KUANREDE.ToString();
            KUNAME1.Text = Data.Global.CurrentCustomer.KUNAME1.ToString();
            KUNAME2.Text = Data.Global.CurrentCustomer.KUNAME2.ToString();
            KUSTRASSE.Text = Data.Global.CurrentCustomer.KUSTRASSE.ToString();
            KUPLZ.Text = Data.Global.CurrentCustomer.KUPLZ.ToString();
            KUORT.Text = Data.Global.CurrentCustomer.KUORT.ToString();
            KUPERSON.Text = Data.Global.CurrentCustomer.KUPERSON.ToString();
            KUZUHAENDEN.Text = Data.Global.CurrentCustomer.KUZUHAENDEN.ToString();
            KUTELEFON1.Text = Data.Global.CurrentCustomer.KUTELEFON1.ToString();
            KUTELEFON2.Text = Data.Global.CurrentCustomer.KUTELEFON2.ToString();
            KUTELEFAX.Text = Data.Global.CurrentCustomer.KUTELEFAX.ToString();
            KUEMAIL.Text = Data.Global.CurrentCustomer.KUEMAIL.ToString();
            KUINTERNET.Text = Data.Global.CurrentCustomer.KUINTERNET.ToString();

        }

    }
}
