/*
 * Draws a waveform as 2000 LineRenderer points across this widget, and RecordScript passes
 * recorded samples to Redraw. Each point is the mean of a run of samples, scaled by half the
 * widget height.
 */
using UnityEngine;

public class WaveRenderer : MonoBehaviour
{
		private LineRenderer mLineRenderer;
		private UIWidget container;

		private int width;
		private int height;

		private int countPoints = 2000;
		private float[] buffer;
		private int kDS;

		[HideInInspector]
		public bool ready
		;

		void Start ()
		{
				this.container = GetComponent<UIWidget> ();
				this.width = this.container.width;
				this.height = this.container.height;
				this.mLineRenderer = container.gameObject.GetComponent<LineRenderer> ();
				this.mLineRenderer.sortingOrder = 1;
				this.mLineRenderer.SetVertexCount (countPoints);
				buffer = new float[countPoints];	
				kDS = -1;
				this.ready = true;
		}

		public void Redraw (float[] data)
		{                       // K = (кол-во семпл)/(2000)
				// Recomputed on each call: 88,200 samples give 44, so the points cover the first
				// 88,000 and the last 200 are not drawn. Fewer than 2000 samples give 0 and a flat
				// line.
				kDS = (int)((float)data.Length / (float)buffer.Length);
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
}
