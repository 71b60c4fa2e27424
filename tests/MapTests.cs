/*
 * Each test starts a game and opens the map panel. Added rooms are buttons parented to the map
 * area, and each link appears on screen as a text line between two positions. Tests set mouse and
 * touch input directly, then run a frame or call the map methods so the update logic reads that
 * input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    public MapTests()
    {
        Walk.StartGame();
        Play.Press("Map");
    }

    /// <summary>
    /// Returns the room button's transform, used to move a room or read its parent.
    /// </summary>
    static Transform Room(string label) => Play.Button(label).transform;

    /// <summary>
    /// Counts the drawn links, each shown as one screen line that begins with "line ".
    /// </summary>
    static int Lines => Play.Screen.Split('\n').Count(line => line.StartsWith("line "));

    [Fact]
    public void AddRoomPutsNumberedRoomsInTheMapArea()
    {
        Play.Press("Add Room", "Add Room");

        Assert.Equal("Map area", Room("Room 1").parent.name);
        Assert.Equal("Map area", Room("Room 2").parent.name);
    }

    [Fact]
    public void SelectingARoomTurnsOnItsCommands()
    {
        Play.Press("Add Room", "Room 1");

        // The selected room's own button is disabled, and Link stays off until there is a second
        // room to link to.
        Assert.False(Play.Button("Room 1").interactable);
        Assert.True(Play.Button("Rename").interactable);
        Assert.True(Play.Button("Delete").interactable);
        Assert.False(Play.Button("Link").interactable);
        Play.Press("Add Room");
        Assert.True(Play.Button("Link").interactable);
    }

    [Fact]
    public void LinkDrawsOneLineThatFollowsBothRooms()
    {
        Play.Press("Add Room", "Add Room", "Room 1", "Link");
        Input.mousePosition = new Vector3(3, 4);
        StandIn.RunFrame();
        // While linking, the line runs from the selected room at the origin to the pointer, both
        // at depth 50.
        Assert.Contains("line (0, 0, 50) - (3, 4, 50)", Play.Screen);

        Play.Press("Room 2");
        Room("Room 2").position = new Vector3(2, 1);
        StandIn.RunFrame();

        // Picking the second room ends the line at that room, and a frame after moving it the line
        // follows to (2, 1).
        Assert.Equal(1, Lines);
        Assert.Contains("line (0, 0, 50) - (2, 1, 50)", Play.Screen);
        Assert.False(Play.Button("Link").interactable);
    }

    [Fact]
    public void LinkingNeedsASelectionAndLinksItToTheNextRoomPressed()
    {
        Play.Press("Add Room", "Add Room");
        Assert.False(Play.Button("Link").interactable);
        // Pressing another room without Link only changes the selection and draws nothing.
        Play.Press("Room 1", "Room 2");
        Assert.Equal(0, Lines);
        Assert.True(Play.Button("Room 1").interactable);
        Room("Room 1").position = new Vector3(3, 3);

        // With Room 2 selected, Link followed by Room 1 draws from Room 2 at the origin to Room 1
        // at (3, 3).
        Play.Press("Link", "Room 1");
        StandIn.RunFrame();

        Assert.Equal(1, Lines);
        Assert.Contains("line (0, 0, 50) - (3, 3, 50)", Play.Screen);
    }

    [Fact]
    public void RenameChangesTheSelectedRoomsLabel()
    {
        Play.Press("Add Room", "Room 1", "Rename");
        Play.Type("Kitchen");

        Play.Press("Confirm");

        Assert.True(Play.Shows("Kitchen"));
        Assert.DoesNotContain("input:", Play.Screen);
    }

    [Fact]
    public void DeletingARoomRemovesItAndTheLineANeighbourDrewToIt()
    {
        // Room 1 is linked to Room 2, then Room 2 is pressed again to select it for deletion.
        Play.Press("Add Room", "Add Room", "Room 1", "Link", "Room 2", "Room 2");

        Play.Press("Delete");

        Assert.False(Play.Shows("Room 2"));
        Assert.True(Play.Shows("Room 1"));
        Assert.Equal(0, Lines);
        // Deleting the selected room while a link is pending leaves no half-drawn line, and the
        // other room can still be selected and deleted.
        Play.Press("Add Room", "Room 1", "Link", "Delete");
        StandIn.RunFrame();
        Assert.Equal(0, Lines);
        Play.Press("Room 2");
        Assert.True(Play.Button("Delete").interactable);
    }

    [Fact]
    public void MapPansZoomsWithinLimitsAndEasesBackInsideItsBoundary()
    {
        Play.Press("Add Room");
        Transform area = Room("Room 1").parent;
        Input.mousePosition = new Vector3(5, 5);
        // The first call records the pointer at (5, 5), and the second pans by the difference
        // (0.5, 0.25).
        MapManager.Instance.MoveMapDynamically();
        Input.mousePosition = new Vector3(5.5f, 5.25f);
        MapManager.Instance.MoveMapDynamically();
        Assert.Equal((0.5f, 0.25f), (area.position.x, area.position.y));
        Input.mousePosition = new Vector3(9, 9);
        MapManager.Instance.MoveMapDynamically();
        // Moving the pointer to (9, 9) leaves x at 0.5.
        Assert.Equal(0.5f, area.position.x);

        Input.touches = new[] { new Touch { position = new Vector2(0, 0) }, new Touch { position = new Vector2(100, 0) } };
        StandIn.RunFrame();
        Input.touches = new[] { new Touch { position = new Vector2(0, 0) }, new Touch { position = new Vector2(150, 0) } };
        StandIn.RunFrame();
        // Two touches spreading from 100 to 150 apart scale the area by 150 / 100 = 1.5, and
        // spreading to 500 stops at 2.
        Assert.Equal(1.5f, area.localScale.x, 3);
        Input.touches = new[] { new Touch { position = new Vector2(0, 0) }, new Touch { position = new Vector2(500, 0) } };
        StandIn.RunFrame();
        Assert.Equal(2f, area.localScale.x);
        Input.touches = new Touch[0];

        Slider slider = Program.Controls().OfType<Slider>().Single();
        Program.Use(slider, "9");
        // Entering 9 in the slider is held at 2, matching the pinch limit.
        Assert.Contains($"[{Program.Controls().IndexOf(slider)}] slider: 2", Play.Screen);
        Program.Use(slider, "1");
        Assert.Equal(1f, area.localScale.y);
        area.position = new Vector3(6, 0);
        StandIn.RunFrame();
        // An area pushed to x = 6 eases back to 5.5 after one frame and reaches 5 two frames
        // later.
        Assert.Equal(5.5f, area.position.x);
        StandIn.RunFrame();
        StandIn.RunFrame();
        Assert.Equal(5f, area.position.x);
    }

    [Fact]
    public void DraggingARoomKeepsWhereItWasGrabbed()
    {
        Play.Press("Add Room");
        MapRoom room = Room("Room 1").GetComponent<MapRoom>();

        Input.mousePosition = new Vector3(1, 1);
        room.OnBeginDragMapRoom();
        Input.mousePosition = new Vector3(4, 3);
        room.OnDragMapRoom();

        // Grabbed at (1, 1) with the room at the origin, the room keeps that offset: the pointer
        // at (4, 3) puts it at (3, 2).
        Assert.Equal((3f, 2f), (room.transform.position.x, room.transform.position.y));
    }
}
