/*
 * Describes one radio button row for a list: an id, a label, a tooltip, flags, a group name with
 * sort order, a wrap orientation and, through the second full constructor, an image with its size.
 * Both full constructors set the same shared fields, and only the image one also fills
 * ImageSourceUri, ImageHeight and ImageWidth.
 */
using System;
using System.Windows.Controls;

namespace Quasavel.Garsavo.VectorCustomDialogs.Helper.ViewModels
{
    /// <summary>
    /// Contains radio button List objects
    /// </summary>
	public class RadioButtonListHelper
	{
        /// <summary>
        /// Toolbar RadioButtonList Object
        /// </summary>
        public class RadioButtonListObject
        {
            /// <summary>
            /// radio Buttonlist object constructor
            /// </summary>
            public RadioButtonListObject()
            {

            }

	        /// <summary>
	        /// radio Buttonlist object constructor
	        /// </summary>
			public RadioButtonListObject(int id, string labelContent, string toolTipText, bool isEditable = true, bool isSelected = false, string groupName = "default group", int groupSortingOrder = 0, int wrapOrientation = 0 )
			{
				Id = id;
				LabelContent = labelContent;
				ToolTipText = toolTipText;
				IsEditable = isEditable;
				_IsSelected = isSelected;
				GroupName = groupName;
				GroupSortingOrder = groupSortingOrder;
				// A wrapOrientation of 0 gives Vertical, and every other value, e.g. 1 or -1,
				// gives Horizontal. The parameterless constructor leaves WrapOrientation at
				// Orientation's default, Horizontal, so it differs from a call that keeps the
				// default 0 here.
				WrapOrientation = (wrapOrientation == 0) ? Orientation.Vertical : Orientation.Horizontal;
			}

            /// <summary>
            /// radio Buttonlist object constructor
            /// </summary>
			public RadioButtonListObject(int id, string labelContent, string toolTipText, string imageSource, int imageHeight, int imageWidth, bool isEditable = true, bool isSelected = false, string groupName = "default group", int groupSortingOrder = 0, int wrapOrientation = 0)
			{
				Id = id;
				LabelContent = labelContent;
				ToolTipText = toolTipText;
				IsEditable = isEditable;
				_IsSelected = isSelected;
				GroupName = groupName;
				GroupSortingOrder = groupSortingOrder;
				WrapOrientation = (wrapOrientation == 0) ? Orientation.Vertical : Orientation.Horizontal;
				// new Uri needs an absolute URI or path, e.g. a full file path; a relative string
				// throws UriFormatException and null throws ArgumentNullException, so the
				// constructor fails.
				ImageSourceUri = new Uri(imageSource);
				ImageHeight = imageHeight;
				ImageWidth = imageWidth;
			}

			public int Id { get; set; }

			public string LabelContent { get; set; }

			public string ToolTipText { get; set; }

			public bool IsEditable { get; set; }

            #region IsSelected Property

	        private bool _IsSelected;

			public bool IsSelected
	        {
	            get { return _IsSelected; }
	            set { _IsSelected = value; }
	        }
            #endregion

	        public string GroupName { get; set; }

			public int GroupSortingOrder { get; set; }

			public Orientation WrapOrientation { get; set; }

			public Uri ImageSourceUri { get; set; }

			public int ImageHeight { get; set; }

			public int ImageWidth { get; set; }

		}
	}
}
