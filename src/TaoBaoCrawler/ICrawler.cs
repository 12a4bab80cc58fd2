/*
 * Declares a crawler whose Start takes a URI, a script, an operation and a grid row, returns a
 * Task, and reports through four events.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using TaoBaoCrawler.Events;

namespace TaoBaoCrawler
{
	public interface ICrawler
	{
		event EventHandler<OnStartEventArgs> OnStart;

		event EventHandler<OnCompletedEventArgs> OnCompleted;

		event EventHandler<OnErrorEventArgs> OnError;

		event EventHandler<OnStopEventArgs> OnStop;

		Task Start(Uri uri, Script script, Operation operation, DataGridViewRow row);
	}
}
