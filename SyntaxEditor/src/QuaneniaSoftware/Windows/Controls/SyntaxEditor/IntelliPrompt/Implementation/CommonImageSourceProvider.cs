using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// Gives the 16x16 vector image of a <see cref="CommonImage"/>.
	/// </summary>
	public class CommonImageSourceProvider : IImageSourceProvider {

		private static Dictionary<CommonImage, ImageSource> imageSources = new Dictionary<CommonImage, ImageSource>();

		private CommonImage image;

		/// <summary>Initializes a provider of a common image.</summary>
		public CommonImageSourceProvider(CommonImage image) {
			this.image = image;
		}

		/// <summary>Gets the image.</summary>
		public CommonImage Image {
			get { return image; }
		}

		/// <summary>Returns the image, drawn once per kind and shared.</summary>
		public ImageSource GetImageSource() {
			lock (imageSources) {
				ImageSource imageSource;
				if (!imageSources.TryGetValue(image, out imageSource)) {
					imageSource = CreateImageSource(image);
					imageSources[image] = imageSource;
				}
				return imageSource;
			}
		}

		private static ImageSource CreateImageSource(CommonImage image) {
			Geometry geometry;
			Brush fill = null;
			Pen pen = null;
			switch (image) {
				case CommonImage.XmlAttribute:
					// A filled diamond
					geometry = Geometry.Parse("M 8,2 L 14,8 L 8,14 L 2,8 Z");
					fill = new SolidColorBrush(Color.FromRgb(0xE0, 0x6C, 0x00));
					break;
				case CommonImage.XmlCData:
					// Square brackets
					geometry = Geometry.Parse("M 6,2 L 3,2 L 3,14 L 6,14 M 10,2 L 13,2 L 13,14 L 10,14");
					pen = new Pen(new SolidColorBrush(Color.FromRgb(0x80, 0x30, 0xA0)), 2);
					break;
				case CommonImage.XmlComment:
					// A speech bubble
					geometry = Geometry.Parse("M 2,3 L 14,3 L 14,11 L 7,11 L 4,14 L 4,11 L 2,11 Z");
					fill = new SolidColorBrush(Color.FromRgb(0x3C, 0x96, 0x3C));
					break;
				case CommonImage.XmlElement:
					// Angle brackets
					geometry = Geometry.Parse("M 6,3 L 2,8 L 6,13 M 10,3 L 14,8 L 10,13");
					pen = new Pen(new SolidColorBrush(Color.FromRgb(0x1E, 0x5A, 0xC8)), 2);
					break;
				default:
					// An enumeration value: a filled box
					geometry = new RectangleGeometry(new Rect(3, 4, 10, 8));
					fill = new SolidColorBrush(Color.FromRgb(0xC8, 0x96, 0x1E));
					break;
			}
			DrawingGroup group = new DrawingGroup();
			// A transparent frame keeps every image 16x16
			group.Children.Add(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(new Rect(0, 0, 16, 16))));
			group.Children.Add(new GeometryDrawing(fill, pen, geometry));
			DrawingImage imageSource = new DrawingImage(group);
			imageSource.Freeze();
			return imageSource;
		}
	}
}
