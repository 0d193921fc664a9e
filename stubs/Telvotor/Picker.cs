// Stand-in for the rest of the Unimgpicker image-picker plugin (Telvotor): the picker interface and the Android picker; the device gallery is not available here, so Show reports failure to the "Unimgpicker" object the way the native side's UnitySendMessage would.
using System.Reflection;
using UnityEngine;

namespace Telvotor
{
	public interface IPicker
	{
		void Show(string title, string outputFileName, int maxSize);
	}

	public class PickerAndroid : IPicker
	{
		public void Show(string title, string outputFileName, int maxSize)
		{
			const string message = "Picking images is not supported here";
			foreach (MonoBehaviour receiver in Object.FindObjectsOfType<MonoBehaviour>())
			{
				MethodInfo onFailure = receiver.gameObject.name == "Unimgpicker" ? receiver.GetType().GetMethod("OnFailure", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				if (onFailure != null)
				{
					onFailure.Invoke(receiver, new object[] { message });
					return;
				}
			}
			Debug.Log("Unimgpicker: " + message);
		}
	}
}
