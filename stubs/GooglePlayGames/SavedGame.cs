// Stand-in for the Google Play Games plugin: saved games (GooglePlayGames.BasicApi.SavedGame), kept in memory.
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public enum SavedGameRequestStatus { Success = 1 }

	public enum SelectUIStatus { SavedGameSelected = 1, UserClosedUI = 2 }

	public interface ISavedGameMetadata
	{
		string Description { get; }
	}

	public class SavedGameMetadataUpdate
	{
		public string UpdatedDescription;
		public TimeSpan? UpdatedPlayedTime;

		public class Builder
		{
			readonly SavedGameMetadataUpdate update = new SavedGameMetadataUpdate();

			public Builder WithUpdatedDescription(string description)
			{
				update.UpdatedDescription = description;
				return this;
			}

			public Builder WithUpdatedPlayedTime(TimeSpan playedTime)
			{
				update.UpdatedPlayedTime = playedTime;
				return this;
			}

			public SavedGameMetadataUpdate Build()
			{
				return update;
			}
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
	}

	// One slot per file name; opening a name that is not there makes an empty slot.
	class MemorySavedGameClient : ISavedGameClient
	{
		class Slot : ISavedGameMetadata
		{
			public string Filename;
			public string Description { get; set; }
			public TimeSpan TotalTimePlayed;
			public byte[] Data = new byte[0];
		}

		readonly List<Slot> slots = new List<Slot>();

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			Slot slot = slots.Find(s => s.Filename == filename);
			if (slot == null)
			{
				slot = new Slot { Filename = filename, Description = string.Empty };
				slots.Add(slot);
			}
			// Every request in this stub calls back at once with Success, unlike the plugin, which
			// answers later and can report failures such as a timeout.
			completedCallback(SavedGameRequestStatus.Success, slot);
		}

		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			Slot slot = (Slot)metadata;
			if (updateForMetadata.UpdatedDescription != null) slot.Description = updateForMetadata.UpdatedDescription;
			if (updateForMetadata.UpdatedPlayedTime.HasValue) slot.TotalTimePlayed = updateForMetadata.UpdatedPlayedTime.Value;
			slot.Data = (byte[])updatedBinaryData.Clone();
			callback(SavedGameRequestStatus.Success, slot);
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			completedCallback(SavedGameRequestStatus.Success, (byte[])((Slot)metadata).Data.Clone());
		}

		// The player picks the first save; with none there is nothing to pick and the UI is closed.
		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			PlayGamesPlatform.ShowUI("saved games (" + uiTitle + ")");
			if (slots.Count > 0) callback(SelectUIStatus.SavedGameSelected, slots[0]);
			else callback(SelectUIStatus.UserClosedUI, null);
		}
	}
}
