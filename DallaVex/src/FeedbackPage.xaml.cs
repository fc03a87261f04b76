/*
 * Feedback page whose category entry acts as a drop-down instead of taking typed input. When the
 * entry is focused, the view model's AppMainFunctionList is copied into picker items and a modal
 * PopupDataPickerPage is pushed. Its callback writes the chosen item back into the view model and
 * recomputes the category flags.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class FeedbackPage : FeedbackPageXaml
	{
        public FeedbackPage()
        {
            try
            {
                InitializeComponent();

                #region DropDown Event
                entCategory.Focused += async (sender, e) =>
                {
                    // Focus is dropped at once so that tapping the entry again raises Focused
                    // again and reopens the picker.
                    entCategory.Unfocus();
                    var categorydata = new List<PopupDataPickerModel>();
                    foreach (var item in base.ViewModel.AppMainFunctionList)
                    {
                        categorydata.Add(new PopupDataPickerModel()
                        {
                            Name = item.Label,
                            Value = item.Value
                        });
                    }

                    await PageService.GetPageServiceInstance.OnPushModalAsync(new PopupDataPickerPage(categorydata, DallaVex.Shared.Resources.AppFunctionality, (obj) =>
                    {
                        // A null result means nothing was chosen, and the view model is then left
                        // as it was.
                        if (obj != null)
                        {
                            base.ViewModel.Category = obj.Label;
                            base.ViewModel.CategoryText = obj.Value;
                            // The null check runs before Equals, and the comparison ignores case,
                            // so "other" or "OTHER" also sets FFNumberRequired.
                            if (base.ViewModel.CategoryText != null && base.ViewModel.CategoryText.Equals("Other", StringComparison.OrdinalIgnoreCase))
                            {
                                base.ViewModel.FFNumberRequired = true;
                            }
                            else
                            {
                                base.ViewModel.FFNumberRequired = false;
                            }

                            // HasCategoryError tracks whether the Label just copied into Category
                            // is null or empty.
                            if (string.IsNullOrEmpty(base.ViewModel.Category))
                            {
                                base.ViewModel.HasCategoryError = true;
                            }
                            else
                            {
                                base.ViewModel.HasCategoryError = false;
                            }
                            base.ViewModel.CategoryObj = new AppMainFunction() { Value = obj.Value, Label = obj.Name };
                        }
                    }, false, false)
                    { BarBackgroundColor = Color.White });
                };
                #endregion DropDown Event
            }
            catch (Exception ex)
            {
                // Only failures during construction and handler wiring reach this catch, because
                // the handler body runs later, outside this try.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }

    /// <summary>
    /// Non-generic base class that ties the page to FeedbackViewModel through BaseContentPage,
    /// which supplies the ViewModel property the handler uses.
    /// </summary>
    public class FeedbackPageXaml : BaseContentPage<FeedbackViewModel>
    { }
}
