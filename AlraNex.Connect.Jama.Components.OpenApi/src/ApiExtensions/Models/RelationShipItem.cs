/*
 * An immutable value record that links a from item to a to item by relationship type, with a
 * suspect flag.
 */
namespace AlraNex.Connect.Jama.Components.OpenApi.ApiExtensions.Models;

public record struct RelationShipItem(int Id, int FromItem, int ToItem, int RelationshipType, bool IsSuspected);
