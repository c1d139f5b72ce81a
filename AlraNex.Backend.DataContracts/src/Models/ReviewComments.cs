/*
 * Groups the review comments under one GUID. The list starts empty so comments can be added at
 * once, though the Comments setter can replace it with null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models
{
    [Serializable]
    public class ReviewComments
    {
        [DataMember(Name = "Guid")]
        public string Guid { get; set; }
        private List<ReviewComment> _comments = new List<ReviewComment>();

        [DataMember(Name = "Comments")]
        public List<ReviewComment> Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }
    }
}
