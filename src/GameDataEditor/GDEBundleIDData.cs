/*
 * Holds seven string identifiers for one data entry named by _key, filled in two stages.
 * LoadFromDict first copies whatever values a dictionary holds and then calls LoadFromSavedData.
 * LoadFromSavedData asks GDEDataManager for a saved string under "<key>_<field name>" and falls
 * back to the value already in the field. Each Reset_ method resets one field for this key through
 * GDEDataManager, fetches the entry's dictionary again and re-reads that field from it. ResetAll
 * resets every field and then reruns the full load, and the properties expose the values read-only
 * to other classes.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEBundleIDData : IGDEData
	{
		/// <summary>
		/// Leaves the key empty until LoadFromDict or LoadFromSavedData assigns one.
		/// </summary>
		public GDEBundleIDData()
		{
			_key = string.Empty;
		}

		public GDEBundleIDData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// A null dict skips the dictionary step, so the fields keep whatever they already held and
		/// only saved values can replace them. Otherwise the dictionary values are copied first and
		/// the saved ones are layered on top, because LoadFromSavedData uses each current field
		/// value as its fallback.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key = dataKey;
			if( dict == null )
				LoadFromSavedData( dataKey );
			else
			{
                dict.TryGetString( BundleIDStringKey, out _BundleIDString );
                dict.TryGetString( AppStoreIDKey, out _AppStoreID );
                dict.TryGetString( PushNotificationIDStringKey, out _PushNotificationIDString );
                dict.TryGetString( IapIDStringKey, out _IapIDString );
                dict.TryGetString( AdIDStringKey, out _AdIDString );
                dict.TryGetString( AnySdkIDStringKey, out _AnySdkIDString );
                dict.TryGetString( SharingIDStringKey, out _SharingIDString );

				// Runs after the dictionary copy so that a saved string, if GetString finds one,
				// overrides the dictionary value.
				LoadFromSavedData( dataKey );
			}
		}

		/// <summary>
		/// Also rebinds the object to dataKey, so calling it directly switches which entry later
		/// resets touch. Each saved key joins the entry key and field name with an underscore: with
		/// key "Main", AppStoreID is read from "Main_AppStoreID". Because the current field is
		/// passed as the default, a field with no saved value keeps what an earlier load put there.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key = dataKey;

            _BundleIDString = GDEDataManager.GetString(_key + "_" + BundleIDStringKey, _BundleIDString);
            _AppStoreID = GDEDataManager.GetString(_key + "_" + AppStoreIDKey, _AppStoreID);
            _PushNotificationIDString = GDEDataManager.GetString(_key + "_" + PushNotificationIDStringKey, _PushNotificationIDString);
            _IapIDString = GDEDataManager.GetString(_key + "_" + IapIDStringKey, _IapIDString);
            _AdIDString = GDEDataManager.GetString(_key + "_" + AdIDStringKey, _AdIDString);
            _AnySdkIDString = GDEDataManager.GetString(_key + "_" + AnySdkIDStringKey, _AnySdkIDString);  
            _SharingIDString = GDEDataManager.GetString(_key + "_" + SharingIDStringKey, _SharingIDString);

		}

        /// <summary>
        /// Each static name is used twice: as the dictionary key in LoadFromDict and the Reset_
        /// methods, and as the suffix of the saved key in LoadFromSavedData. Renaming one changes
        /// both lookups.
        /// </summary>
        private static string BundleIDStringKey = "BundleIDString";
        private string _BundleIDString;
        /// <summary>
        /// The setter is private, so outside code can only read the value; the load and reset
        /// methods write the backing field directly.
        /// </summary>
        public string BundleIDString
        {
            get {
                return _BundleIDString;
            }
            private set {
                if( _BundleIDString != value )
                {
                    _BundleIDString = value;
                    
                }

            }
        }

        private static string AppStoreIDKey = "AppStoreID";
        private string _AppStoreID;
        public string AppStoreID
        {
            get {
                return _AppStoreID;
            }
            private set {
                if( _AppStoreID != value )
                {
                    _AppStoreID = value;
                    
                }

            }
        }

        private static string PushNotificationIDStringKey = "PushNotificationIDString";
        private string _PushNotificationIDString;
        public string PushNotificationIDString
        {
            get {
                return _PushNotificationIDString;
            }
            private set {
                if( _PushNotificationIDString != value )
                {
                    _PushNotificationIDString = value;
                    
                }

            }
        }

        private static string IapIDStringKey = "IapIDString";
        private string _IapIDString;
        public string IapIDString
        {
            get {
                return _IapIDString;
            }
            private set {
                if( _IapIDString != value )
                {
                    _IapIDString = value;
                    
                }

            }
        }

        private static string AdIDStringKey = "AdIDString";
        private string _AdIDString;
        public string AdIDString
        {
            get {
                return _AdIDString;
            }
            private set {
                if( _AdIDString != value )
                {
                    _AdIDString = value;
                    
                }

            }
        }

        private static string AnySdkIDStringKey = "AnySdkIDString";
        private string _AnySdkIDString;
        public string AnySdkIDString
        {
            get {
                return _AnySdkIDString;
            }
            private set {
                if( _AnySdkIDString != value )
                {
                    _AnySdkIDString = value;
                    
                }

            }
        }

        private static string SharingIDStringKey = "SharingIDString";
        private string _SharingIDString;
        public string SharingIDString
        {
            get {
                return _SharingIDString;
            }
            private set {
                if( _SharingIDString != value )
                {
                    _SharingIDString = value;
                    
                }

            }
        }

		/// <summary>
		/// ResetToDefault is called before the dictionary is fetched, so the field is re-read after
		/// the reset. Only this one field is refreshed and the other six keep their current values;
		/// each Reset_ method below follows the same steps for its own field.
		/// </summary>
		public void Reset_BundleIDString()
		{
			GDEDataManager.ResetToDefault( _key, BundleIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( BundleIDStringKey, out _BundleIDString );

		}

		public void Reset_AppStoreID()
		{
			GDEDataManager.ResetToDefault( _key, AppStoreIDKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( AppStoreIDKey, out _AppStoreID );

		}

		public void Reset_PushNotificationIDString()
		{
			GDEDataManager.ResetToDefault( _key, PushNotificationIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( PushNotificationIDStringKey, out _PushNotificationIDString );

		}

		public void Reset_IapIDString()
		{
			GDEDataManager.ResetToDefault( _key, IapIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( IapIDStringKey, out _IapIDString );

		}

		public void Reset_AdIDString()
		{
			GDEDataManager.ResetToDefault( _key, AdIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( AdIDStringKey, out _AdIDString );

		}

		public void Reset_AnySdkIDString()
		{
			GDEDataManager.ResetToDefault( _key, AnySdkIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( AnySdkIDStringKey, out _AnySdkIDString );

		}

		public void Reset_SharingIDString()
		{
			GDEDataManager.ResetToDefault( _key, SharingIDStringKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
            dict.TryGetString( SharingIDStringKey, out _SharingIDString );

		}


		/// <summary>
		/// Resets all seven fields for this key, then passes the fetched dictionary through
		/// LoadFromDict. The final values are therefore whatever GetString returns for each
		/// composed key, with the dictionary value as the fallback; if Get yields a null
		/// dictionary, only saved data is read.
		/// </summary>
		public void ResetAll()
		{
            GDEDataManager.ResetToDefault(_key, BundleIDStringKey);
            GDEDataManager.ResetToDefault(_key, AppStoreIDKey);
            GDEDataManager.ResetToDefault(_key, PushNotificationIDStringKey);
            GDEDataManager.ResetToDefault(_key, IapIDStringKey);
            GDEDataManager.ResetToDefault(_key, AdIDStringKey);
            GDEDataManager.ResetToDefault(_key, AnySdkIDStringKey);
            GDEDataManager.ResetToDefault(_key, SharingIDStringKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict );
			LoadFromDict(_key, dict);
		}
	}
}
