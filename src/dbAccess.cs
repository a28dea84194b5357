using Mono.Data.Sqlite;
using System.Data;
using System.Collections;
using UnityEngine;

/// <summary>
/// Reads MuscularSystem.sqlite from StreamingAssets. Each reader returns an ArrayList of rows (each an
/// ArrayList in the order of its SELECT list), or of values for the one-column readers; integers come back
/// as Int32 and NULL as null. Values are bound as @p0, @p1, ...; table names come from the caller's own tag
/// strings (models_* / pins_*) and are spliced in, as identifiers cannot be bound.
/// </summary>
public class dbAccess {

	private SqliteConnection connection;

	public void OpenDB(string file) {
		connection = new SqliteConnection("URI=file:" + Application.streamingAssetsPath + "/" + file);
		connection.Open();
	}

	public ArrayList groupsReadDB() {
		return Read(false, "SELECT id, name, it, fr, de, jp, ko, zh, ru, es, pt FROM model_groups ORDER BY id");
	}

	public ArrayList scenesReadDB(int groupId, int regionId) {
		return Read(false, "SELECT id, name, it, fr, de, jp, ko, zh, ru, es, pt FROM scenes WHERE group_id = @p0 AND region_id = @p1 ORDER BY id", groupId, regionId);
	}

	public ArrayList scenePinsEnabledReadDB(int sceneId) {
		return Read(true, "SELECT pins_bones_enabled FROM scenes WHERE id = @p0", sceneId);
	}

	public ArrayList povReadDB(int sceneId) {
		return Read(false, "SELECT id, en, it, fr, de, jp, ko, zh, ru, es, pt FROM pov WHERE scene_id = @p0 ORDER BY id", sceneId);
	}

	public ArrayList detailsReadDB(string table, int id) {
		return Read(false, "SELECT en, it, fr, de, jp, ko, zh, ru, es, pt, latin FROM " + table + " WHERE id = @p0", id);
	}

	public ArrayList detailsMuscleReadDB(string table, int id) {
		return Read(false, "SELECT en, it, fr, de, jp, ko, zh, ru, es, pt, latin, origin, insertion, innervation, blood_supply, action FROM " + table + " WHERE id = @p0", id);
	}

	// A pin's details are read as a model's.
	public ArrayList detailsPinReadDB(string table, int id) {
		return detailsReadDB(table, id);
	}

	public ArrayList musclesLayersReadDB() {
		return Read(false, "SELECT muscle_id, layer FROM muscles_layers");
	}

	public ArrayList galleryReadDB(int modelId, int groupId, string type) {
		return Read(false, "SELECT id, en, it, fr, de, jp, ko, zh, ru, es, pt FROM gallery WHERE model_id = @p0 AND group_id = @p1 AND type = @p2 ORDER BY id", modelId, groupId, type);
	}

	public ArrayList galleryPinReadDB(int pinId, string pinGroup) {
		return Read(false, "SELECT id, en, it, fr, de, jp, ko, zh, ru, es, pt FROM gallery_pins WHERE pin_id = @p0 AND pin_group = @p1 ORDER BY id", pinId, pinGroup);
	}

	public ArrayList selectedModelGroupIdReadDB(string table, int id) {
		return Read(true, "SELECT group_id FROM " + table + " WHERE id = @p0", id);
	}

	public ArrayList storeReadDB() {
		return Read(false, "SELECT id, en, it, fr, de, jp, ko, zh, ru, es, pt FROM store ORDER BY id");
	}

	// Runs sql with values bound to @p0, @p1, ... and collects the rows; flat: the first column's values.
	private ArrayList Read(bool flat, string sql, params object[] values) {
		ArrayList rows = new ArrayList();
		using (SqliteCommand command = connection.CreateCommand()) {
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("@p" + i, values[i]);
			using (IDataReader reader = command.ExecuteReader()) {
				while (reader.Read()) {
					ArrayList row = new ArrayList();
					for (int i = 0; i < reader.FieldCount; i++) {
						object value = reader.GetValue(i);
						row.Add(value is long ? (int)(long)value : value is System.DBNull ? null : value);
					}
					rows.Add(flat ? row[0] : row);
				}
			}
		}
		return rows;
	}
}
