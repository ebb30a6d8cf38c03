using UnityEngine;

/// <summary>
/// Opens a feedback mail in the device's mail program.
/// </summary>
public class AGameUtils
{
	public static void SendFeedbackMail ()
	{
		Application.OpenURL ("mailto:feedback@example.com?subject=Feedback");
	}
}
