/*
 * Wraps a picker that is always a PickerAndroid, forwarding Show to it and relaying a result path
 * or error message to the Completed or Failed event.
 */
using UnityEngine;


namespace Telvotor
{
    public class Unimgpicker : MonoBehaviour
    {
        IPicker picker = new PickerAndroid();
        public delegate void ErrorDelegate(string message);
        public delegate void ImageDelegate(string path);

        public event ImageDelegate Completed;
        public event ErrorDelegate Failed;
        public void Show(string title, string outputFileName, int maxSize)
        {
            picker.Show(title, outputFileName, maxSize);
        }

        /// <summary>
        /// Private with no caller here; copying the event to a local before the null check means
        /// the handler invoked is the same one that was checked.
        /// </summary>
        void OnComplete(string path)
        {
            Debug.Log("IMAGE PATH : "+path);
            var handler = Completed;
            if (handler != null)
            {
                handler(path);
            }
        }

        void OnFailure(string message)
        {
            var handler = Failed;
            if (handler != null)
            {
                handler(message);
            }
        }
    }
}
