using System.Net;

namespace VersionUpdater {
	/// <summary>
	/// Источник обновлений: сведения о версии (строка 1 - версия, строка 2 - MD5 файла, далее [comment]) и запрос файла обновления
	/// </summary>
	internal abstract class RemoteUpdateProviderBase {
		public abstract string[] GetUpdateInfo();

		public abstract WebRequest GetRequest();
	}

	internal enum UpdateState {
		Init,
		ReadyDownload,
		DownloadUpdate,
		ReadyInstall,
		WaitCloseForInstall,
		DamageUpdate,
		PrepareUpdate
	}
}
