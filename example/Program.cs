using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

// The start: builds the room, runs about 60 frames a second in real time and takes the player's
// commands from standard input, one a frame at most, until its end.
Stanza.Costruisci();
Console.WriteLine(Comandi.Aiuto);
ConcurrentQueue<string> righe = new ConcurrentQueue<string>();
bool finite = false;
new Thread(() =>
{
	string riga;
	while ((riga = Console.ReadLine()) != null) righe.Enqueue(riga);
	finite = true;
}) { IsBackground = true }.Start();

Stopwatch orologio = Stopwatch.StartNew();
double ultimo = 0, riprendi = 0;
while (true)
{
	double ora = orologio.Elapsed.TotalSeconds;
	Engine.Frame((float)(ora - ultimo));
	ultimo = ora;
	if (ora >= riprendi)
	{
		if (righe.TryDequeue(out string riga)) riprendi = ora + Comandi.Esegui(riga);
		else if (finite && righe.IsEmpty) break;
	}
	Thread.Sleep(16);
}
