using System;
using Quasavel.Garsavo.VectorCustomDialogs.ButtonControl;

namespace Quasavel.Garsavo.VectorCustomDialogs.DialogControl
{
	public class DialogResult : IDisposable
	{
		/// <summary>
		/// Negative codes that the dialog calls return instead of a button. They differ from the
		/// button values, from TimeOut and from the literal codes -1, -6 and -11.
		/// </summary>
		public enum ErrorCode
		{
			InvalidArgument = -2,
			InvalidIconSetNotFound = -3,
			RetryLater = -4,
			UnkownReason = -5,
			InstructionsComputationError = -7
		}

		private bool _isDisposed;

		public string Message { get; set; }

		public ButtonFactory.ButtonReturnValue ReturnCode { get; set; }

		public string Error { get; set; }

		public object Object { get; set; }

		public ButtonFactory.DialogButtons Button { get; set; }

		/// <summary>
		/// Destructor of DialogResult
		/// </summary>
		~DialogResult()
		{
			// The finalizer runs the same Dispose, which only clears references.
			Dispose();
		}

		#region IDisposable member

		/// <summary>
		/// Dispose object
		/// </summary>
		public void Dispose()
		{
			if (!_isDisposed)
			{
				Message = null;
			}

			Error = null;
			Object = null;
			// Dispose can be called any number of times.
			_isDisposed = true;
		}

		#endregion
	}
}
