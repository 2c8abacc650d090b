/*
 * Live waveform line: each frame it downsamples Main.outData onto a LineRenderer with
 * Main.bufferSize points spanning this widget's width. Start sizes everything from Main, then sets
 * main.ready.
 */
using UnityEngine;

public class WR2 : MonoBehaviour
{
		private Main main;

		private LineRenderer mLineRenderer;
		private UIWidget mWidget;

		private int width;
		private int height;

		public bool ready = false;
		private float[] buffer;
		private int kDS;


		void Start ()
		{
				main = GameObject.Find ("Camera").GetComponent<Main> ();
				mWidget = GetComponent<UIWidget> ();
				width = mWidget.width;
				height = mWidget.height;
				mLineRenderer = GetComponent<LineRenderer> ();
				mLineRenderer.sortingOrder = 1;
				mLineRenderer.SetVertexCount (main.bufferSize);
				buffer = new float[main.bufferSize];	
				kDS = -1;
				ready = true;
			
				main.ready = true;
		}

		public void Redraw (float[] data)
		{
				if (kDS == -1) {
						// Fixed from the first data seen: 8192 values over 1024 points gives 8, so
						// each point averages data[8i] through data[8i+7].
						kDS = (int)((float)data.Length / (float)buffer.Length);
				}
				if (!ready)
						return;
				for (int i=0; i<buffer.Length; i++) {
						buffer [i] = 0;
						for (int j=0; j<kDS; j++) {
								buffer [i] += data [i * kDS + j] / kDS;
						}
						mLineRenderer.SetPosition (i, new Vector3 (i * width / buffer.Length, height / 2 * buffer [i], -1.0f));
				}
		}

		void Update ()
		{
				Redraw (main.outData);
		}


}
