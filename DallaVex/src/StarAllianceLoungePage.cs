/*
 * Builds the lounge search form in code, binding its controls to context paths.
 */
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DallaVex {
	public partial class StarAllianceLoungePage : global::DallaVex.StarAllianceLoungeXaml {
		/// <summary>
		/// Each registered control takes its name as StyleId unless one is set.
		/// </summary>
		private void InitializeComponent() {
			string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);
			Color AppColor(string key) => (Color)Application.Current.Resources[key];

			var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			void Register(string name, Element element) {
				nameScope.RegisterName(name, element);
				if (element.StyleId == null)
					element.StyleId = name;
			}

			FromGrid = new Grid();
			imgFromStarAllianceLounge = new Image();
			From = new SportEntry();
			AirlineNameGrid = new Grid();
			etyPartnerAirlines = new SportEntry();
			ToGrid = new Grid();
			To = new SportEntry();
			FrequentFlyerProgramGrid = new StackLayout();
			etyFrequentFlyerProgram = new SportEntry();
			Register("FromGrid", FromGrid);
			Register("imgFromStarAllianceLounge", imgFromStarAllianceLounge);
			Register("From", From);
			Register("AirlineNameGrid", AirlineNameGrid);
			Register("etyPartnerAirlines", etyPartnerAirlines);
			Register("ToGrid", ToGrid);
			Register("To", To);
			Register("FrequentFlyerProgramGrid", FrequentFlyerProgramGrid);
			Register("etyFrequentFlyerProgram", etyFrequentFlyerProgram);

			var formControlStyle = new Style(typeof(Grid));
			formControlStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 60d });
			formControlStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(7, 0) });
			var SelroRiaEnrollmentPageStyle = new Style(typeof(Label));
			SelroRiaEnrollmentPageStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
			SelroRiaEnrollmentPageStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
			SelroRiaEnrollmentPageStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
			Resources = new ResourceDictionary();
			Resources.Add("formControlStyle", formControlStyle);
			Resources.Add("SelroRiaEnrollmentPageStyle", SelroRiaEnrollmentPageStyle);

			SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
			BackgroundColor = AppColor("WindowBackground");
			Title = Translate("StarAllinaceLounge");
			AutomationId = "StarAllianceLounge_Search";

			Label ErrorLabel(SportEntry entry) {
				var label = new Label { Margin = new Thickness(5), BindingContext = entry, TextColor = Color.Red };
				label.SetBinding(VisualElement.IsVisibleProperty, "HasError");
				label.SetBinding(Label.TextProperty, "ErrorMessage");
				return label;
			}

			Label FilterArrow(string glyph, string visibilityPath) {
				var arrow = new Label {
					Text = glyph,
					FontFamily = "FontAwesome",
					FontSize = 18,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.StartAndExpand,
					Padding = new Thickness(10, 0, 0, 0)
				};
				arrow.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
				arrow.SetDynamicResource(Label.TextColorProperty, "emphasizedTextColor");
				return arrow;
			}

			Grid SelectionGrid(string commandPath) {
				var grid = new Grid {
					ColumnDefinitions = {
						new ColumnDefinition { Width = new GridLength(0.1, GridUnitType.Star) },
						new ColumnDefinition { Width = new GridLength(9.9, GridUnitType.Star) }
					},
					RowDefinitions = {
						new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
						new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
					},
					HeightRequest = 80
				};
				grid.SetDynamicResource(VisualElement.StyleProperty, "formControlStyle");
				var tap = new TapGestureRecognizer();
				tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
				grid.GestureRecognizers.Add(tap);
				return grid;
			}

			Label CaptionLabel(string text) {
				var caption = new Label { Text = text, TextColor = AppColor("disabledTextColor"), FontSize = 15 };
				Grid.SetColumn(caption, 1);
				Grid.SetRow(caption, 0);
				return caption;
			}

			Label ValueLabel(string bindingPath, string automationId) {
				var value = new Label {
					TextColor = AppColor("emphasizedTextColor"),
					FontSize = 15,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					AutomationId = automationId
				};
				Grid.SetColumn(value, 1);
				Grid.SetRow(value, 1);
				value.SetBinding(Label.TextProperty, bindingPath, BindingMode.OneWay);
				return value;
			}

			var formStack = new StackLayout();

			FromGrid.SetDynamicResource(VisualElement.StyleProperty, "formControlStyle");
			FromGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			FromGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7, GridUnitType.Star) });
			Grid.SetColumn(imgFromStarAllianceLounge, 0);
			imgFromStarAllianceLounge.Margin = new Thickness(15);
			imgFromStarAllianceLounge.Source = "departure_plane.png";
			imgFromStarAllianceLounge.WidthRequest = 20;
			imgFromStarAllianceLounge.HeightRequest = 20;
			FromGrid.Children.Add(imgFromStarAllianceLounge);
			Grid.SetColumn(From, 1);
			From.SetValue(SportEntry.HasBorderProperty, true);
			From.FontSize = 15;
			From.SetValue(SportEntry.ShowErrorMessageProperty, true);
			From.SetBinding(Entry.TextProperty, "DepartureAirport", BindingMode.OneWay);
			From.SetValue(SportEntry.BindingPathNameProperty, "DepartureAirport");
			From.AutomationId = "OriginEntry_StarAllianceLounge";
			FromGrid.Children.Add(From);
			formStack.Children.Add(FromGrid);
			formStack.Children.Add(ErrorLabel(From));
			formStack.Children.Add(new HeaderDivider());

			var filterRow = new StackLayout { Orientation = StackOrientation.Horizontal };
			var filterToggle = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(20, 10, 0, 0),
				HeightRequest = 40
			};
			var filterTap = new TapGestureRecognizer();
			filterTap.SetBinding(TapGestureRecognizer.CommandProperty, "FilterCommand");
			filterToggle.GestureRecognizers.Add(filterTap);
			var filterLabel = new Label {
				TextColor = AppColor("emphasizedTextColor"),
				FontSize = 14,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.End,
				AutomationId = "FilterOptional_StarAlliancePage"
			};
			filterLabel.SetBinding(Label.TextProperty, "FilterOptional");
			filterToggle.Children.Add(filterLabel);
			filterToggle.Children.Add(FilterArrow(FontAwesome.FAAngleUp, "IsFilterVisible"));
			filterToggle.Children.Add(FilterArrow(FontAwesome.FAAngleDown, "IsFilterNotVisible"));
			filterRow.Children.Add(filterToggle);

			var policyLabel = new Label {
				Text = Translate("LoungeAccessPolicy"),
				TextColor = AppColor("etColor"),
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.Center
			};
			var policyTap = new TapGestureRecognizer();
			policyTap.SetBinding(TapGestureRecognizer.CommandProperty, "LoungeAccessPolicyCommand");
			policyLabel.GestureRecognizers.Add(policyTap);
			filterRow.Children.Add(policyLabel);
			formStack.Children.Add(filterRow);

			var filterDivider = new HeaderDivider();
			filterDivider.SetBinding(VisualElement.IsVisibleProperty, "FilterOptionVisible");
			formStack.Children.Add(filterDivider);

			var filterOptions = new StackLayout();
			filterOptions.SetBinding(VisualElement.IsVisibleProperty, "FilterOptionVisible");

			AirlineNameGrid.SetDynamicResource(VisualElement.StyleProperty, "formControlStyle");
			etyPartnerAirlines.SetValue(SportEntry.HasBorderProperty, true);
			etyPartnerAirlines.FontSize = 15;
			etyPartnerAirlines.SetBinding(Entry.TextProperty, "AirlineName");
			etyPartnerAirlines.SetValue(SportEntry.BindingPathNameProperty, "AirlineName");
			etyPartnerAirlines.HorizontalOptions = LayoutOptions.FillAndExpand;
			etyPartnerAirlines.Placeholder = Translate("Airline");
			etyPartnerAirlines.AutomationId = "AirlineName_StarAlliancePage";
			AirlineNameGrid.Children.Add(etyPartnerAirlines);
			filterOptions.Children.Add(AirlineNameGrid);
			filterOptions.Children.Add(new HeaderDivider());

			ToGrid.SetDynamicResource(VisualElement.StyleProperty, "formControlStyle");
			To.SetValue(SportEntry.HasBorderProperty, true);
			To.FontSize = 15;
			To.SetValue(SportEntry.ShowErrorMessageProperty, true);
			To.SetBinding(Entry.TextProperty, "ArrivalAirport", BindingMode.OneWay);
			To.SetValue(SportEntry.BindingPathNameProperty, "ArrivalAirport");
			To.HorizontalOptions = LayoutOptions.FillAndExpand;
			To.Placeholder = Translate("ArrivalAirport");
			To.AutomationId = "DestinationEntry_StarAlliancePage";
			ToGrid.Children.Add(To);
			filterOptions.Children.Add(ToGrid);
			filterOptions.Children.Add(ErrorLabel(To));
			filterOptions.Children.Add(new HeaderDivider());

			var cabinClassGrid = SelectionGrid("CabinClassCommand");
			cabinClassGrid.RowSpacing = 0;
			cabinClassGrid.Children.Add(CaptionLabel(Translate("CabinClass")));
			cabinClassGrid.Children.Add(ValueLabel("CabinClassLabel", "CabinClass_StarAlliancePage"));
			filterOptions.Children.Add(cabinClassGrid);
			filterOptions.Children.Add(new HeaderDivider());

			FrequentFlyerProgramGrid.Spacing = 0;
			var frequentFlyerEntryGrid = new Grid { AutomationId = "FrequentFlyerProgramGrid_StarAllianceLounge" };
			frequentFlyerEntryGrid.SetDynamicResource(VisualElement.StyleProperty, "formControlStyle");
			etyFrequentFlyerProgram.Margin = new Thickness(10, 0, 0, 0);
			etyFrequentFlyerProgram.AutomationId = "FrequentFlyerProgramEntry_StarAlliancePage";
			etyFrequentFlyerProgram.SetValue(SportEntry.BindingPathNameProperty, "FrequentFlyerProgram");
			etyFrequentFlyerProgram.FontSize = 15;
			etyFrequentFlyerProgram.Keyboard = Keyboard.Text;
			etyFrequentFlyerProgram.VerticalOptions = LayoutOptions.Center;
			etyFrequentFlyerProgram.Placeholder = Translate("SelectLoyaltyProgram");
			etyFrequentFlyerProgram.SetBinding(Entry.TextProperty, "FrequentFlyerProgram", BindingMode.OneWay);
			frequentFlyerEntryGrid.Children.Add(etyFrequentFlyerProgram);
			FrequentFlyerProgramGrid.Children.Add(frequentFlyerEntryGrid);
			filterOptions.Children.Add(FrequentFlyerProgramGrid);
			filterOptions.Children.Add(new HeaderDivider());

			var statusGrid = SelectionGrid("FFPStatusCommand");
			statusGrid.Children.Add(CaptionLabel("Tier Level"));
			statusGrid.Children.Add(ValueLabel("FFPStatusLabel", "FFPStatus_StarAlliancePage"));
			filterOptions.Children.Add(statusGrid);
			filterOptions.Children.Add(new HeaderDivider());

			var membershipCardGrid = SelectionGrid("PaidMembershipCardCommand");
			membershipCardGrid.Children.Add(CaptionLabel(Translate("PaidMembershipCard")));
			membershipCardGrid.Children.Add(ValueLabel("PaidMembershipCard", "PaidMembershipCard_StarAlliancePage"));
			filterOptions.Children.Add(membershipCardGrid);
			filterOptions.Children.Add(new HeaderDivider());

			formStack.Children.Add(filterOptions);

			var FindLoungeButton = new Button {
				Margin = new Thickness(5, 30, 5, 10),
				VerticalOptions = LayoutOptions.End,
				Text = Translate("FindLounges"),
				AutomationId = "SearchStarAllianceLoungeButton_StarAlliancePage"
			};
			FindLoungeButton.SetBinding(Button.CommandProperty, "StarAllianceLoungeButtonCommand");
			formStack.Children.Add(FindLoungeButton);

			var headerView = new CardView { Padding = new Thickness(10) };
			headerView.Content = formStack;
			var stackLayoutResults = new StackLayout { Padding = new Thickness(10) };
			stackLayoutResults.Children.Add(headerView);
			Content = new ScrollView { Content = stackLayoutResults };
		}
	}
}
