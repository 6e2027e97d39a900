using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Votes.Add;

namespace GisGkhHttp.Helpers.Voting
{
    public static class VotingHelper
    {
        /// <summary>
        /// The house address of a protocol in the form a new protocol is sent with.
        /// </summary>
        public static VoteAddAddress GetVoteAddAddress(Address address)
        {
            if (address == null) return null;
            return new VoteAddAddress
            {
                Region = ToArea(address.Region),
                City = ToArea(address.City),
                Street = ToArea(address.Street),
                House = address.House == null ? null : new VoteAddArea { Code = address.House.HouseGuid ?? address.House.Code, Guid = address.House.Guid },
                FormattedAddress = address.FormattedAddress,
                HouseNumber = address.HouseNumber,
                BuildingNumber = address.BuildingNumber,
                StructNumber = address.StructNumber
            };
        }

        /// <summary>
        /// The protocol attachments as uploaded files: content guid, name, type, size and
        /// description of each; null or empty gives an empty array.
        /// </summary>
        public static VoteAttachment[] CreateAttachmentList(List<Model.FileData.FileData> files)
        {
            if (files == null) return new VoteAttachment[0];
            return files.Where(f => f?.FileInfo != null).Select(f => new VoteAttachment
            {
                ContentGuid = f.FileInfo.ContentGuid,
                FileName = f.FileInfo.FileName,
                ContentType = f.FileInfo.ContentType,
                FileSize = f.FileInfo.FileSize,
                Description = f.Description
            }).ToArray();
        }

        private static VoteAddArea ToArea(AddressBase level)
        {
            return level == null ? null : new VoteAddArea { Code = level.AoGuid ?? level.Code, Guid = level.Guid };
        }
    }
}
