using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Themes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// A control for displaying a text style preview.
	/// </summary>
	[TemplatePart(Name = nameTextBlock, Type = typeof(TextBlock))]
	public class TextStylePreview : Control
	{
		private const string nameTextBlock = "PART_TextBlock";
		private WeakReference highlightingStyleReference;

		/// <summary>
		/// Identifies the HighlightingStyle dependency property.
		/// </summary>
		public static readonly DependencyProperty HighlightingStyleProperty = DependencyProperty.Register("HighlightingStyle", typeof(IHighlightingStyle), typeof(TextStylePreview), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnHighlightingStyleChanged));

		/// <summary>
		/// Identifies the HighlightingStyleRegistry dependency property.
		/// </summary>
		public static readonly DependencyProperty HighlightingStyleRegistryProperty = DependencyProperty.Register("HighlightingStyleRegistry", typeof(IHighlightingStyleRegistry), typeof(TextStylePreview), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnHighlightingStyleRegistryChanged));

		/// <summary>
		/// Initializes the <see cref="TextStylePreview"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TextStylePreview()
		{
			Control.BackgroundProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(SystemColors.WindowBrush, null, CoerceBackground));
			Control.ForegroundProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
			Control.FontFamilyProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(new FontFamily(SyntaxEditor.GetDefaultFontFamilyName())));
			Control.FontSizeProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(12.0));
			Control.IsTabStopProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(typeof(TextStylePreview)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(TextStylePreview), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Called when the value of a property on a highlighting style has changed.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnHighlightingStylePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.EnsureTemplate();
		}

		/// <summary>
		/// Invoked whenever the value of the <see cref="HighlightingStyleProperty"/> dependency property changes.
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		private static void OnHighlightingStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textStylePreview = (TextStylePreview)d;
			textStylePreview.EnsureTemplate();
			textStylePreview.WhenHighlightingStyleChanged(e.OldValue as IHighlightingStyle, e.NewValue as IHighlightingStyle);
		}

		/// <summary>
		/// Invoked whenever the value of the <see cref="HighlightingStyleRegistryProperty"/> dependency property changes.
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		private static void OnHighlightingStyleRegistryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textStylePreview = (TextStylePreview)d;
			textStylePreview.EnsureTemplate();

			IHighlightingStyle oldHighlightingStyle = null;
			if (textStylePreview.highlightingStyleReference != null)
			{
				if (textStylePreview.highlightingStyleReference.IsAlive)
					oldHighlightingStyle = textStylePreview.highlightingStyleReference.Target as IHighlightingStyle;
			}

			IHighlightingStyle newHighlightingStyle = null;
			var newHighlightingStyleRegistry = e.NewValue as IHighlightingStyleRegistry;
			if (newHighlightingStyleRegistry != null)
				newHighlightingStyle = newHighlightingStyleRegistry[DisplayItemClassificationTypes.PlainText];
			textStylePreview.highlightingStyleReference = (newHighlightingStyle != null ? new WeakReference(newHighlightingStyle) : null);

			textStylePreview.WhenHighlightingStyleChanged(oldHighlightingStyle, newHighlightingStyle);
		}

		/// <summary>
		/// Callback from background coercion.
		/// </summary>
		/// <param name="dependencyObject"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		private static object CoerceBackground(DependencyObject dependencyObject, object value)
		{
			var textStylePreview = (TextStylePreview)dependencyObject;
			var highlightingStyleRegistry = textStylePreview.HighlightingStyleRegistryResolved;
			var plainTextHighlightingStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.PlainText];

			if ((textStylePreview.HighlightingStyle != null) && textStylePreview.HighlightingStyle.IsBackgroundEditable)
			{
				if (textStylePreview.HighlightingStyle.Background != null)
					return textStylePreview.HighlightingStyle.Background;

				if (ReferenceEquals(highlightingStyleRegistry[DisplayItemClassificationTypes.LineNumbers], textStylePreview.HighlightingStyle))
				{
					var brush = (textStylePreview.TryFindResource(SyntaxEditorCommonDictionary.LineNumberMarginBackgroundBrushKey) as Brush);
					if (brush == null)
						brush = SystemColors.ControlBrush;
					return brush;
				}
				if (ReferenceEquals(highlightingStyleRegistry[DisplayItemClassificationTypes.IndicatorMargin], textStylePreview.HighlightingStyle))
				{
					var brush = (textStylePreview.TryFindResource(SyntaxEditorCommonDictionary.IndicatorMarginBackgroundBrushKey) as Brush);
					if (brush == null)
						brush = SystemColors.ControlBrush;
					return brush;
				}
			}

			// Defer to the plain text highlighting style
			if (plainTextHighlightingStyle != null)
			{
				if (plainTextHighlightingStyle.Background != null)
					return plainTextHighlightingStyle.Background;
			}

			return value;
		}

		/// <summary>
		/// Ensures the visual template reflects the current state.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void EnsureTemplate()
		{
			var resolvedHighlightingStyleRegistry = this.HighlightingStyleRegistryResolved;
			var plainTextHighlightingStyle = resolvedHighlightingStyleRegistry[DisplayItemClassificationTypes.PlainText];

			this.CoerceValue(Control.BackgroundProperty);
			
			// Update the appearance of the visual element
			var textBlock = (this.GetTemplateChild(nameTextBlock) as TextBlock);
			if (textBlock == null)
				return;

			// Update the foreground
			Brush foreground = this.Foreground;
			if ((HighlightingStyle != null) && !HighlightingStyle.IsForegroundEditable)
				foreground = SystemColors.GrayTextBrush;
			else if ((HighlightingStyle != null) && (HighlightingStyle.Foreground != null))
				foreground = HighlightingStyle.Foreground;
			else if ((plainTextHighlightingStyle != null) && (plainTextHighlightingStyle.Foreground != null))
				foreground = plainTextHighlightingStyle.Foreground;

			textBlock.Foreground = foreground;

			// Update the font name
			string fontName = null;
			if ((this.HighlightingStyle != null) && (this.HighlightingStyle.FontFamilyName != null))
				fontName = this.HighlightingStyle.FontFamilyName;
			else if ((plainTextHighlightingStyle != null) && (plainTextHighlightingStyle.FontFamilyName != null))
				fontName = plainTextHighlightingStyle.FontFamilyName;

			FontFamily fontFamily = null;
			if (!string.IsNullOrEmpty(fontName))
			{
				foreach (FontFamily item in Fonts.SystemFontFamilies)
				{
					if (string.CompareOrdinal(item.Source, fontName) == 0)
					{
						fontFamily = item;
						break;
					}
				}
			}
			textBlock.FontFamily = (fontFamily ?? this.FontFamily);

			var fontSize = this.FontSize;
			if ((this.HighlightingStyle != null) && (this.HighlightingStyle.FontSize > 0d))
			{
				fontSize = this.HighlightingStyle.FontSize;
			}
			else if (plainTextHighlightingStyle != null)
			{
				if (plainTextHighlightingStyle.FontSize > 0d)
					fontSize = plainTextHighlightingStyle.FontSize;
			}
			textBlock.FontSize = (fontSize * 96d / 72d); // Layout is 96 dpi, but the font size is in 72 dpi

			// Update font weight
			var isBold = false;
			if ((HighlightingStyle != null) && HighlightingStyle.IsBoldEditable && HighlightingStyle.Bold.HasValue)
				isBold = HighlightingStyle.Bold.Value;
			else if ((plainTextHighlightingStyle != null) && plainTextHighlightingStyle.Bold.HasValue)
				isBold = plainTextHighlightingStyle.Bold.Value;
			textBlock.FontWeight = (isBold ? FontWeights.Bold : FontWeights.Normal);

			// Update font style
			var isItalic = false;
			if ((HighlightingStyle != null) && HighlightingStyle.IsItalicEditable && HighlightingStyle.Italic.HasValue)
				isItalic = HighlightingStyle.Italic.Value;
			else if ((plainTextHighlightingStyle != null) && plainTextHighlightingStyle.Italic.HasValue)
				isItalic = plainTextHighlightingStyle.Italic.Value;
			textBlock.FontStyle = (isItalic ? FontStyles.Italic : FontStyles.Normal);

			// Add any text decorations
			var textDecorations = new TextDecorationCollection();
			if (HighlightingStyle != null)
				textDecorations = global::QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle.GetTextDecorations(HighlightingStyle);
			textBlock.TextDecorations.Clear();
			if (textDecorations == null)
				return;
			foreach (var textDecoration in textDecorations)
				textBlock.TextDecorations.Add(textDecoration);
		}

		/// <summary>
		/// Returns a <see cref="IHighlightingStyle"/> using the <see cref="HighlightingStyleRegistry"/> if specified; otherwise
		/// uses the <see cref="AmbientHighlightingStyleRegistry"/>.
		/// </summary>
		private IHighlightingStyleRegistry HighlightingStyleRegistryResolved {
			get { return (this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance); }
		}
		
		/// <summary>
		/// Gets or sets the <see cref="IHighlightingStyle"/> to use for rendering text.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The <see cref="IHighlightingStyle"/> to use for 
		/// rendering text.
		/// The default value is <c>null</c>.
		/// </returns>
		public IHighlightingStyle HighlightingStyle {
			get { return (IHighlightingStyle)this.GetValue(HighlightingStyleProperty); }
			set { this.SetValue(HighlightingStyleProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the <see cref="IHighlightingStyleRegistry"/> to use with this instance.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The <see cref="IHighlightingStyleRegistry"/> to use with this instance.
		/// The default value is <c>null</c>.
		/// </returns>
		public IHighlightingStyleRegistry HighlightingStyleRegistry {
			get { return (IHighlightingStyleRegistry)this.GetValue(HighlightingStyleRegistryProperty); }
			set { this.SetValue(HighlightingStyleRegistryProperty, value); }
		}
		
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			this.EnsureTemplate();
		}

		/// <summary>
		/// Called when the value of the <see cref="HighlightingStyleProperty"/> or <see cref="HighlightingStyleRegistry"/> dependency property changes.
		/// </summary>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		private void WhenHighlightingStyleChanged(IHighlightingStyle oldValue, IHighlightingStyle newValue)
		{
			if (oldValue != null)
				oldValue.PropertyChanged -= OnHighlightingStylePropertyChanged;
			if (newValue != null)
				newValue.PropertyChanged += OnHighlightingStylePropertyChanged;
		}
	}
}
