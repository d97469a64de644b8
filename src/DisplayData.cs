using UnityEngine;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The player's attention, read from the NeuroSky headset through ThinkGear Connector: a server on
/// this machine that streams JSON packets, each ending with '\r'. The tables read Attenzione.
/// </summary>
public class DisplayData : MonoBehaviour {

	public float Attenzione; //attenzione del giocatore da 0 a 100
	public Animation AnimazioneAttenzione; //animazione dell'indicatore di attenzione

	[SerializeField] private string host = "127.0.0.1"; //ThinkGear Connector
	[SerializeField] private int porta = 13854;

	[System.Serializable]
	public class PacchettoThinkGear{
		public ESense eSense;
	}

	[System.Serializable]
	public class ESense{
		public int attention;
	}

	NetworkStream flusso;
	string ricevuto = ""; //pacchetti non ancora completi
	byte[] buffer = new byte[4096];

	void Start () {
		try {
			flusso = new TcpClient(host, porta).GetStream();
			byte[] richiesta = Encoding.ASCII.GetBytes("{\"enableRawOutput\": false, \"format\": \"Json\"}");
			flusso.Write(richiesta, 0, richiesta.Length);
		} catch (SocketException) {
			Debug.Log("ThinkGear Connector non raggiungibile su " + host + ":" + porta);
		}
	}

	void Update () {
		if (flusso == null) {
			return;
		}
		while (flusso.DataAvailable) {
			ricevuto += Encoding.UTF8.GetString(buffer, 0, flusso.Read(buffer, 0, buffer.Length));
		}
		// Only packets with eSense carry the attention; the others (blink, raw power) are skipped.
		int fine;
		while ((fine = ricevuto.IndexOf('\r')) >= 0) {
			PacchettoThinkGear pacchetto = JsonUtility.FromJson<PacchettoThinkGear>(ricevuto.Substring(0, fine));
			ricevuto = ricevuto.Substring(fine + 1);
			if (pacchetto.eSense != null) {
				Attenzione = pacchetto.eSense.attention;
			}
		}
	}
}
