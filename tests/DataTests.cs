/*
 * Checks the database readers directly, with no host, against known rows of the shipped SQLite
 * file. Each test opens its own connection, picks rows out of the nested ArrayList results, and
 * compares ids, names in several languages and column counts at fixed positions. The last test
 * checks that ids and table or column pairs matching nothing give an empty list rather than an
 * error.
 */
using System;
using System.Collections;
using Xunit;

// The readers of dbAccess on the shipped database, in the column order their callers read.
public class DataTests
{
    static dbAccess Open()
    {
        var db = new dbAccess();
        db.OpenDB("MuscularSystem.sqlite");
        return db;
    }

    /// <summary>
    /// Every reader returns a list of rows, each an ArrayList of column values; this picks row i,
    /// the first by default, and throws if the list is shorter.
    /// </summary>
    static ArrayList Row(ArrayList rows, int i = 0)
    {
        return (ArrayList)rows[i];
    }

    [Fact]
    public void ListReadersGiveTheIdTheEnglishNameThenTheNineLanguages()
    {
        dbAccess db = Open();
        ArrayList groups = db.groupsReadDB();
        // The group ids skip 3, so position and id differ from row 2 on: row 1 is id 2, but row 2
        // is id 4.
        Assert.Equal(new object[] { 1, 2, 4, 5, 6 }, new[] { Row(groups, 0)[0], Row(groups, 1)[0], Row(groups, 2)[0], Row(groups, 3)[0], Row(groups, 4)[0] });
        Assert.Equal("Muscles", Row(groups, 1)[1]);
        Assert.Equal("Muscoli", Row(groups, 1)[2]);
        ArrayList scene = Row(db.scenesReadDB(2, 1));
        Assert.Equal(new object[] { 3, "Head Muscles", "Muscoli della testa" }, scene.GetRange(0, 3).ToArray());
        // Eleven columns: the id, the English name and nine more languages.
        Assert.Equal(11, scene.Count);
        ArrayList views = db.povReadDB(1);
        Assert.Equal(new object[] { 7, "Temporomandibular joint" }, Row(views, 0).GetRange(0, 2).ToArray());
        Assert.Equal(8, Row(views, 1)[0]);
        Assert.Equal(new object[] { 1, "Lateral view of the mandible" }, Row(db.galleryReadDB(4, 1, "name")).GetRange(0, 2).ToArray());
        Assert.Equal(new object[] { 1, "Mastoid process of the temporal bone" }, Row(db.galleryPinReadDB(51, "bones")).GetRange(0, 2).ToArray());
        // Searched rather than indexed: only a row with 104 and 1 as its first two values is
        // pinned down, not where it sits in the list.
        Assert.Contains(db.musclesLayersReadDB().ToArray(), r => ((ArrayList)r)[0].Equals(104) && ((ArrayList)r)[1].Equals(1));
        Assert.Equal(11, Row(db.storeReadDB()).Count);
    }

    [Fact]
    public void DetailReadersGiveTheNamesLatinAndTheMuscleTexts()
    {
        dbAccess db = Open();
        ArrayList bone = Row(db.detailsReadDB("models_bones", 4));
        Assert.Equal(new object[] { "Mandible", "Mandibola" }, bone.GetRange(0, 2).ToArray());
        // Index 10 holds the Latin name, after English and the nine other languages.
        Assert.Equal("Mandibula", bone[10]);
        ArrayList muscle = Row(db.detailsMuscleReadDB("models_muscles", 103));
        Assert.Equal(16, muscle.Count);
        // RuleTests selects this same muscle and expects its origin section hidden, the behaviour
        // tied to this n/a text.
        Assert.Equal("n/a", muscle[11]);
        Assert.Equal("Closes and protrudes the lips", muscle[15]);
        ArrayList pin = Row(db.detailsPinReadDB("pins_bones", 51));
        Assert.Equal(new object[] { "Mastoid process", "Processus mastoideus" }, new[] { pin[0], pin[10] });
    }

    [Fact]
    public void FlatReadersGiveOneValueAnInt()
    {
        dbAccess db = Open();
        Assert.Equal(new ArrayList { 1 }, db.scenePinsEnabledReadDB(1));
        Assert.Equal(new ArrayList { 0 }, db.scenePinsEnabledReadDB(3));
        // Muscle 101 is in group 2, which groupsReadDB names Muscles.
        Assert.Equal(new ArrayList { 2 }, db.selectedModelGroupIdReadDB("models_muscles", 101));
    }

    [Fact]
    public void ATableAndIdThatMatchNoRowGiveNothing()
    {
        dbAccess db = Open();
        Assert.Empty(db.detailsReadDB("models_bones", 999));
        Assert.Empty(db.selectedModelGroupIdReadDB("models_nerves", 4));
        Assert.Empty(db.galleryReadDB(4, 1, "origin"));
        Assert.Empty(db.scenesReadDB(2, 4));
    }
}
