/*
 * Pairs a page type with an optional page instance; both are settable.
 */
using Xamarin.Forms;

using System;

namespace TALVENOR.Framework.Navigation
{
    public class PageInfo
    {
        public Type PageType { get; set; }
        public Page AppPage { get; set; }
    }
}
