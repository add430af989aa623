/*
 * Reusable view that shows FAQ entries in a list, filled through a write-only property.
 */
using System.Collections.Generic;
using TALVENOR.Features.Contacts.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Contacts.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FAQTemplate : ContentView {
        /// <summary>
        /// Each assignment hands the list straight to faqList as its items source, so it cannot be
        /// read back.
        /// </summary>
        public List<Faq> Faqs { set => faqList.ItemsSource = value; }
        public FAQTemplate() {
            InitializeComponent();
        }
    }
}
