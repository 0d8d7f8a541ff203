using System.ComponentModel;
using QuaneniaSoftware.Shared;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.LanguageSerialization
{
	/// <summary>
	/// Represents a visual highlighting style.
	/// </summary>
	public class HighlightingStyle : ObjectBase, IHighlightingStyle
	{

		private Color? background = null;
		private bool? bold = null;
		private Color? foreground = null;
		private bool? italic = null;

		System.Windows.Media.Brush IHighlightingStyle.Background
		{
			get
			{
				if (this.background != null)
				{
					SolidColorBrush result = new SolidColorBrush(this.background.Value);
					result.Freeze();
					return result;
				}
				return null;
			}
			set
			{
			}
		}

		string IHighlightingStyle.FontFamilyName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		double IHighlightingStyle.FontSize
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		System.Windows.Media.Brush IHighlightingStyle.Foreground
		{
			get
			{
				if (this.foreground != null)
				{
					SolidColorBrush result = new SolidColorBrush(this.foreground.Value);
					result.Freeze();
					return result;
				}
				return null;
			}
			set
			{
			}
		}

		bool IHighlightingStyle.HasDefaultFormatting
		{
			get
			{
				return this.HasNonDefaultValue;
			}
		}

		bool IHighlightingStyle.HasFontChange
		{
			get
			{
				return false;
			}
		}

		bool IHighlightingStyle.IsBackgroundEditable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		bool IHighlightingStyle.IsBoldEditable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		bool IHighlightingStyle.IsForegroundEditable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		bool IHighlightingStyle.IsItalicEditable
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		System.Windows.Media.Brush IHighlightingStyle.StrikethroughBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle IHighlightingStyle.StrikethroughStyle
		{
			get
			{
				return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.None;
			}
			set
			{
			}
		}

		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineWeight IHighlightingStyle.StrikethroughWeight
		{
			get
			{
				return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineWeight.Normal;
			}
			set
			{
			}
		}

		object IHighlightingStyle.Tag
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		System.Windows.Media.Brush IHighlightingStyle.UnderlineBrush
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle IHighlightingStyle.UnderlineStyle
		{
			get
			{
				return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineStyle.None;
			}
			set
			{
			}
		}

		QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineWeight IHighlightingStyle.UnderlineWeight
		{
			get
			{
				return QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.HighlightingStyleLineWeight.Normal;
			}
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the background color of the highlighting style.
		/// </summary>
		[
		DefaultValue(null),
		Description("The background brush of the highlighting style.")
		]
		public Color? Background
		{
			get
			{
				return this.background;
			}
			set
			{
				if (this.background != value)
				{
					this.background = value;
					this.OnPropertyChanged("Background");
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether the highlighting style uses boldface.
		/// </summary>
		[
		DefaultValue(null),
		Description("Whether the highlighting style uses boldface.")
		]
		public bool? Bold
		{
			get
			{
				return this.bold;
			}
			set
			{
				if (this.bold != value)
				{
					this.bold = value;
					this.OnPropertyChanged("Bold");
				}
			}
		}

		/// <summary>
		/// Compares two objects to determine if they are equal.
		/// </summary>
		/// <param name="obj">An object.</param>
		/// <returns>true if the objects are equal; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			if (obj is HighlightingStyle)
			{
				HighlightingStyle target = (HighlightingStyle)obj;
				return (
					(this.Foreground == target.Foreground) &&
					(this.Bold == target.Bold) &&
					(this.Background == target.Background) &&
					(this.Italic == target.Italic));
			}
			return false;
		}
		
		/// <summary>
		/// Gets or sets the foreground color of the highlighting style.
		/// </summary>
		[
		DefaultValue(null),
		Description("The foreground brush of the highlighting style.")
		]
		public Color? Foreground
		{
			get
			{
				return this.foreground;
			}
			set
			{
				if (this.foreground != value)
				{
					this.foreground = value;
					this.OnPropertyChanged("Foreground");
				}
			}
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current object.</returns>
		public override int GetHashCode()
		{
			if (this.foreground != null)
				return this.foreground.GetHashCode();
			return base.GetHashCode();
		}

		/// <summary>
		/// Gets whether any properties have non-default values.
		/// </summary>
		/// <value>
		/// <b>true</b> if any properties have a non-default value; otherwise<b>false</b>.
		/// </value>
		[
		Browsable(false)
		]
		public bool HasNonDefaultValue
		{
			get
			{
				return (
					(this.Foreground != null) ||
					(this.Bold != null) ||
					(this.Background != null) ||
					(this.Italic != null));
			}
		}

		/// <summary>
		/// Gets or sets whether the highlighting style uses italics.
		/// </summary>
		[
		DefaultValue(null),
		Description("Whether the highlighting style uses italics.")
		]
		public bool? Italic
		{
			get
			{
				return this.italic;
			}
			set
			{
				if (this.italic != value)
				{
					this.italic = value;
					this.OnPropertyChanged("Italic");
				}
			}
		}

	}
}
