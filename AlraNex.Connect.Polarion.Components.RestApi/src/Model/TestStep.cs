/*
 * Test step item with an id and optional attributes: an index, a string array of keys and an array
 * of HTML values. Attributes starts null.
 */
using AlraNex.Connect.Polarion.Components.RestApi.Contract;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class TestStep : ItemType
{
    public string? Id { get; set; }

    public TestStepAttributes? Attributes { get; set; } = null;

    public class TestStepAttributes { 

        public string? Index { get; set; }

        public string[]? Keys { get; set; }

        public HtmlContent[]? Values { get; set; }

    }
}
