// Stand-in for the GIS GKH SOAP API, part: management contracts and agreements on the use of common property.
// importContractData places a contract for the houses it names (kept as reviewed until the organisation approves
// it) and approves it by its version GUID; exportCAChData then gives the contract back for those houses.
// importPublicPropertyContract keeps an agreement for a house when each protocol it refers to is one that
// exportVotingProtocol gives for that house; exportStatusPublicPropertyContract gives the house's agreements back.
// An unknown house, contract version or protocol gets the service's ErrorMessage. Each request is printed on one line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using HMS = GisGkhApi.HouseManagementService;

namespace GisGkhApiServer
{
	public static partial class Program
	{
		// Management contracts by house GUID; importContractData adds to them. A third house (no house data of its own) is
		// managed by the organisation's approved contract, the one its lists of works are placed for (Works.cs).
		static readonly Dictionary<string, HMS.exportCAChResultTypeContract> managementContracts = new Dictionary<string, HMS.exportCAChResultTypeContract>
		{
			{ "3f2e1d0c-9b8a-4c7d-8e6f-5a4b3c2d1e0f", new HMS.exportCAChResultTypeContract
			{
				ContractStatus = HMS.ContractStatus.Approved, ContractGUID = "e5f6a7b8-0000-4000-8000-000000003001", ContractVersionGUID = "e5f6a7b8-0000-4000-8000-000000003001", DocNum = "ДУ-3",
				SigningDate = new DateTime(2023, 1, 1), EffectiveDate = new DateTime(2023, 1, 1), PlanDateComptetion = new DateTime(2028, 1, 1),
				ContractObject = new[] { new HMS.exportCAChResultTypeContractContractObject { FIASHouseGuid = "3f2e1d0c-9b8a-4c7d-8e6f-5a4b3c2d1e0f", StartDate = new DateTime(2023, 1, 1) } }
			} }
		};
		// Agreements on the use of common property kept by importPublicPropertyContract, by house GUID.
		static readonly Dictionary<string, List<HMS.exportStatusPublicPropertyContractResultTypePublicPropertyContract>> publicPropertyContracts = new Dictionary<string, List<HMS.exportStatusPublicPropertyContractResultTypePublicPropertyContract>>();

		static T ReadAs<T>(XmlElement element)
		{
			return (T)new XmlSerializer(typeof(T), new XmlRootAttribute(element.LocalName) { Namespace = element.NamespaceURI }).Deserialize(new XmlNodeReader(element));
		}

		static IEnumerable<XmlElement> Children(XmlElement element, string name)
		{
			return element.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name);
		}

		/// <summary>The house's contract as exportCAChData gives it.</summary>
		static HMS.exportCAChResult ContractOf(string fias)
		{
			return new HMS.exportCAChResult { Items = new object[] { new HMS.exportCAChResultType { Item = managementContracts[fias] } } };
		}

		static HMS.ImportResult ImportContract(XmlElement element)
		{
			var results = new List<object>();
			foreach (var contract in Children(element, "Contract"))
			{
				var item = contract.ChildNodes.OfType<XmlElement>().First(e => e.LocalName != "TransportGUID");
				if (item.LocalName == "PlacingContract")
				{
					var fiases = item.GetElementsByTagName("FIASHouseGuid", item.NamespaceURI).OfType<XmlElement>().Select(e => e.InnerText).ToList();
					var docNum = Children(item, "DocNum").FirstOrDefault()?.InnerText;
					var contractBase = Children(item, "ContractBase").SelectMany(e => Children(e, "Name")).FirstOrDefault()?.InnerText;
					Log("importContractData", "PlacingContract", "FIASHouseGuid=" + string.Join("|", fiases), "DocNum=" + docNum, "ContractBase=" + contractBase,
						"ContractAttachment=" + Children(item, "ContractAttachment").Count(), "ProtocolMeetingOwners=" + item.GetElementsByTagName("ProtocolMeetingOwners", item.NamespaceURI).Count);
					var unknown = fiases.FirstOrDefault(f => !houses.ContainsKey(f));
					if (unknown != null) { results.Add(NotFound("дом " + unknown)); continue; }
					var placed = new HMS.exportCAChResultTypeContract
					{
						ContractStatus = HMS.ContractStatus.Reviewed, ContractGUID = Guid.NewGuid().ToString(), ContractVersionGUID = Guid.NewGuid().ToString(), DocNum = docNum, Item = true,
						ContractObject = fiases.Select(f => new HMS.exportCAChResultTypeContractContractObject { FIASHouseGuid = f, ContractObjectVersionGUID = Guid.NewGuid().ToString() }).ToArray()
					};
					foreach (var fias in fiases) managementContracts[fias] = placed;
					// Each result carries only a GUID and no TransportGUID, unlike the real
					// service, which echoes the TransportGUID sent with each object so that
					// results can be matched to objects. Here they can be matched only by their
					// order, which follows the order the contracts were sent in.
					results.Add(new HMS.ImportResultCommonResult { GUID = placed.ContractGUID });
				}
				else if (item.LocalName == "ApprovalContract")
				{
					var version = Children(item, "ContractVersionGUID").First().InnerText;
					Log("importContractData", "ApprovalContract", "ContractVersionGUID=" + version);
					var approved = managementContracts.Values.FirstOrDefault(c => c.ContractVersionGUID == version);
					if (approved == null) { results.Add(NotFound("договор управления, версия " + version)); continue; }
					approved.ContractStatus = HMS.ContractStatus.Approved;
					results.Add(new HMS.ImportResultCommonResult { GUID = approved.ContractGUID });
				}
				else throw new NotSupportedException("importContractData with " + item.LocalName);
			}
			return new HMS.ImportResult { Items = results.ToArray() };
		}

		static HMS.exportStatusPublicPropertyContractResult ExportPublicPropertyContracts(XmlElement element)
		{
			var fias = element.GetElementsByTagName("FIASHouseGuid", element.NamespaceURI).OfType<XmlElement>().FirstOrDefault()?.InnerText;
			Log("exportStatusPublicPropertyContract", "FIASHouseGuid=" + fias);
			List<HMS.exportStatusPublicPropertyContractResultTypePublicPropertyContract> held;
			if (!publicPropertyContracts.TryGetValue(fias ?? "", out held) || held.Count == 0)
				return new HMS.exportStatusPublicPropertyContractResult { Item = NotFound("договоры пользования общим имуществом дома " + fias) };
			return new HMS.exportStatusPublicPropertyContractResult { Item = new HMS.exportStatusPublicPropertyContractResultType { PublicPropertyContract = held.ToArray() } };
		}

		static HMS.ImportResult ImportPublicPropertyContract(XmlElement element)
		{
			var results = new List<object>();
			foreach (var contract in Children(element, "Contract"))
			{
				var version = Children(contract, "ContractVersionGUID").FirstOrDefault()?.InnerText;
				var item = contract.ChildNodes.OfType<XmlElement>().First(e => e.LocalName != "ContractVersionGUID" && e.LocalName != "TransportGUID");
				if (item.LocalName == "AnnulmentContract")
				{
					version = Children(item, "ContractVersionGUID").First().InnerText;
					Log("importPublicPropertyContract", "AnnulmentContract", "ContractVersionGUID=" + version);
					var annulled = publicPropertyContracts.Values.Sum(list => list.RemoveAll(c => c.ContractVersionGUID == version));
					results.Add(annulled == 0 ? (object)NotFound("договор пользования общим имуществом, версия " + version) : new HMS.ImportResultCommonResult { GUID = version });
					continue;
				}
				if (item.LocalName != "PublicPropertyContract") throw new NotSupportedException("importPublicPropertyContract with " + item.LocalName);
				var sent = ReadAs<HMS.PublicPropertyContractType>(item);
				var protocolGuids = sent.RentersMeetingProtocolGUID ?? new string[0];
				Log("importPublicPropertyContract", "FIASHouseGuid=" + sent.FIASHouseGuid, "ContractNumber=" + sent.ContractNumber, "DateSignature=" + sent.DateSignature.ToString("yyyy-MM-dd"),
					"RentersMeetingProtocolGUID=" + string.Join("|", protocolGuids), "Contract=" + (sent.Contract ?? new HMS.AttachmentType[0]).Length);
				if (!houses.ContainsKey(sent.FIASHouseGuid ?? "")) { results.Add(NotFound("дом " + sent.FIASHouseGuid)); continue; }
				List<HMS.exportVotingProtocolResultType> houseProtocols;
				protocols.TryGetValue(sent.FIASHouseGuid, out houseProtocols);
				var unknown = protocolGuids.FirstOrDefault(g => houseProtocols == null || houseProtocols.All(p => p.ProtocolGUID != g));
				if (unknown != null) { results.Add(NotFound("протокол ОСС " + unknown + " дома " + sent.FIASHouseGuid)); continue; }
				if (!publicPropertyContracts.ContainsKey(sent.FIASHouseGuid)) publicPropertyContracts[sent.FIASHouseGuid] = new List<HMS.exportStatusPublicPropertyContractResultTypePublicPropertyContract>();
				var list = publicPropertyContracts[sent.FIASHouseGuid];
				var before = list.FirstOrDefault(c => c.ContractNumber == sent.ContractNumber);
				list.Remove(before);
				var kept = new HMS.exportStatusPublicPropertyContractResultTypePublicPropertyContract
				{
					ContractGUID = before?.ContractGUID ?? Guid.NewGuid().ToString(), ContractVersionGUID = Guid.NewGuid().ToString(), ContractNumber = sent.ContractNumber, Contract = sent.Contract,
					StatusContract = "Approved", StatusVersion = "Posted", VersionNumber = before == null ? "1" : (int.Parse(before.VersionNumber) + 1).ToString()
				};
				list.Add(kept);
				results.Add(new HMS.ImportResultCommonResult { GUID = kept.ContractGUID });
			}
			return new HMS.ImportResult { Items = results.ToArray() };
		}
	}
}
