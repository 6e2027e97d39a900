// Stand-in for the GIS GKH SOAP API (the real service can't be had here): SOAP 1.1 over HTTP on 127.0.0.1 at the
// service paths of 007's ServiceHelper, answering the operations that the import "АПИ ГИС ЖКХ" (009 Form_gis_api)
// sends and those of the export "ГИС ЖКХ (АПИ)" (010 ExportGisGkhApiInThread) for NSI, houses, accounts, meters,
// the placing of a charter, owners' meeting protocols and the organisation's municipal services (registry 51),
// with the file store (PUT/GET) and the FIAS address lookup (/fias.php?fiasaddrtxt=<guid>); contracts, lists of works
// and payments stand in Contracts.cs, Works.cs, Payments.cs and PaymentImports.cs. Requests and answers are read and
// written with 007's own proxy types. Answers follow from the request and this stand-in's small data: one organisation, two houses with
// their accounts and a metering device, a few NSI registries. What an import operation sends is kept and given
// back by the matching export operation; an unknown OGRN or house GUID gets the service's ErrorMessage.
// Each request is printed on one line: the operation and what it named.
// Start: mono GisGkhApiServer.exe <port>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using HMS = GisGkhApi.HouseManagementService;
using HMSA = GisGkhApi.HouseManagementServiceAsync;
using ROC = GisGkhApi.RegOrgCommonService;
using NSIC = GisGkhApi.NsiCommonService;

namespace GisGkhApiServer
{
	public static partial class Program
	{
		class House
		{
			public string Fias, Address;
			public short Year;
			public decimal Square;
			public string Floors;
		}

		// The organisation known to the service: OGRN -> root entity GUID and PPA GUID.
		static readonly Dictionary<string, string[]> orgs = new Dictionary<string, string[]>
		{
			{ "1025001000017", new[] { "a1f0c1de-0000-4000-8000-000000000001", "b2e0c1de-0000-4000-8000-000000000002" } }
		};

		static readonly Dictionary<string, House> houses = new Dictionary<string, House>
		{
			{ "0c5b2444-70a0-4932-980c-b4dc0d3f02b5", new House { Fias = "0c5b2444-70a0-4932-980c-b4dc0d3f02b5", Address = "г. Город, ул. Лесная, 1", Year = 1975, Square = 1234.5m, Floors = "5" } },
			{ "5d4b6b1a-2f0e-4a59-9a7e-1c2f3e4d5a6b", new House { Fias = "5d4b6b1a-2f0e-4a59-9a7e-1c2f3e4d5a6b", Address = "г. Город, ул. Садовая, 2", Year = 1982, Square = 2100m, Floors = "9" } }
		};

		// Accounts and metering devices by house GUID; import operations add to them.
		static readonly Dictionary<string, List<HMS.exportAccountResultType>> accounts = new Dictionary<string, List<HMS.exportAccountResultType>>
		{
			{ "0c5b2444-70a0-4932-980c-b4dc0d3f02b5", new List<HMS.exportAccountResultType> { Account("100001", 52.3m, 2, "Иванов", "Иван") } },
			{ "5d4b6b1a-2f0e-4a59-9a7e-1c2f3e4d5a6b", new List<HMS.exportAccountResultType> { Account("200001", 61.0m, 3, "Петрова", "Анна") } }
		};

		static readonly Dictionary<string, List<HMS.exportMeteringDeviceDataResultType>> devices = new Dictionary<string, List<HMS.exportMeteringDeviceDataResultType>>
		{
			{ "0c5b2444-70a0-4932-980c-b4dc0d3f02b5", new List<HMS.exportMeteringDeviceDataResultType> { Device("ПУ-1001", "СГВ-15", new DateTime(2020, 3, 1)) } }
		};

		static Program()
		{
			devices["0c5b2444-70a0-4932-980c-b4dc0d3f02b5"][0].CertificateAttachment = new[] { new HMS.AttachmentType
			{
				Attachment = new HMS.Attachment { AttachmentGUID = "c3f1e2d4-0000-4000-8000-000000001001" }, Name = "Акт ввода ПУ-1001.txt", Description = "Акт ввода ПУ-1001"
			} };
		}

		// NSI registries by number: the field's name, then the values.
		static readonly Dictionary<string, string[]> nsi = new Dictionary<string, string[]>
		{
			{ "24", new[] { "Состояние", "Исправный", "Аварийный" } },
			{ "30", new[] { "Характеристика помещения", "Отдельная квартира", "Комната в коммунальной квартире" } },
			{ "32", new[] { "Часовая зона (русскоязычное наименование)", "Калининград", "Москва", "Самара" } },
			{ "95", new[] { "Документ, удостоверяющий личность", "Паспорт гражданина Российской Федерации" } },
			{ "2", new[] { "Вид коммунального ресурса", "Питьевая вода", "Тепловая энергия" } },
			{ "50", new[] { "Вид жилищной  услуги", "Содержание жилого помещения", "Текущий ремонт жилого помещения" } },
			{ "3", new[] { "Вид коммунальной услуги", "Холодное водоснабжение", "Отопление" } }
		};
		// The organisation's own registry 51 (municipal services), as importMunicipalServices sends it.
		static readonly List<GisGkhApi.NsiService.NsiElementType> municipalServices = new List<GisGkhApi.NsiService.NsiElementType>();
		// Elements on one page of the paged export of the organisation's registries (the service's pages are larger).
		const int NsiPageSize = 2;

		static readonly string charterGuid = Guid.NewGuid().ToString();
		// Charters placed by importCharterData: house GUID -> charter GUID.
		static readonly Dictionary<string, string> charters = new Dictionary<string, string>();
		// Protocols of owners' meetings sent by importVotingProtocol, by house GUID.
		static readonly Dictionary<string, List<HMS.exportVotingProtocolResultType>> protocols = new Dictionary<string, List<HMS.exportVotingProtocolResultType>>();
		// The file store: attachment GUID -> content (the meter's certificate, then what is uploaded).
		static readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>
		{
			{ "c3f1e2d4-0000-4000-8000-000000001001", Encoding.UTF8.GetBytes("Акт ввода в эксплуатацию прибора учета ПУ-1001") }
		};
		static readonly Dictionary<string, object> asyncResults = new Dictionary<string, object>();

		static HMS.exportAccountResultType Account(string number, decimal square, int persons, string surname, string name)
		{
			return new HMS.exportAccountResultType
			{
				AccountNumber = number, AccountGUID = Guid.NewGuid().ToString(), CreationDate = new DateTime(2019, 1, 1), TotalSquare = square,
				ResidentialSquare = square, HeatedArea = square, LivingPersonsNumber = persons,
				PayerInfo = new HMS.AccountTypePayerInfo { Item = new HMS.AccountIndType { Surname = surname, FirstName = name, DateOfBirth = new DateTime(1970, 1, 1), Item = "112-233-445 95" } }
			};
		}

		static HMS.exportMeteringDeviceDataResultType Device(string number, string stamp, DateTime commissioned)
		{
			return new HMS.exportMeteringDeviceDataResultType
			{
				MeteringDeviceVersionGUID = Guid.NewGuid().ToString(), StatusRootDoc = HMS.exportMeteringDeviceDataResultTypeStatusRootDoc.Active,
				BasicChatacteristicts = new HMS.MeteringDeviceBasicCharacteristicsType { MeteringDeviceNumber = number, MeteringDeviceStamp = stamp, CommissioningDate = commissioned, CommissioningDateSpecified = true }
			};
		}

		static HMS.ErrorMessageType NotFound(string what)
		{
			return new HMS.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта: " + what };
		}

		/// <summary>The answer to an import of n objects: a GUID for each.</summary>
		static HMS.ImportResult Imported(int n)
		{
			// Each result carries only a fresh GUID. The service also gives back each object's
			// TransportGUID, so a caller cannot match these results to the objects it sent by
			// TransportGUID.
			return new HMS.ImportResult { Items = Enumerable.Range(0, n).Select(i => (object)new HMS.ImportResultCommonResult { GUID = Guid.NewGuid().ToString() }).ToArray() };
		}

		public static void Main(string[] args)
		{
			var listener = new HttpListener();
			// Requests arrive over plain HTTP on the loopback address, with no TLS and no client
			// certificate, whereas the service is reached only over HTTPS.
			listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "18093") + "/");
			listener.Start();
			Console.WriteLine("GIS GKH API stand-in on " + listener.Prefixes.First());
			while (true)
			{
				var context = listener.GetContext();
				try { Handle(context); }
				catch (Exception ex)
				{
					Console.WriteLine("error: " + ex);
					context.Response.StatusCode = 500;
					context.Response.Close();
				}
			}
		}

		static void Handle(HttpListenerContext context)
		{
			var request = context.Request;
			var path = request.Url.AbsolutePath;
			byte[] body;
			if (path == "/fias.php")
			{
				House house;
				var guid = request.QueryString["fiasaddrtxt"];
				Console.WriteLine("fias " + guid);
				body = Encoding.UTF8.GetBytes(houses.TryGetValue(guid ?? "", out house) ? house.Address : "");
			}
			else if (path.StartsWith("/ext-bus-file-store-service/rest/"))
			{
				var id = path.Substring(path.LastIndexOf('/') + 1);
				if (request.HttpMethod == "PUT")
				{
					id = Guid.NewGuid().ToString();
					using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); files[id] = ms.ToArray(); }
					Console.WriteLine("file PUT " + Uri.UnescapeDataString(request.Headers["X-Upload-Filename"] ?? "") + " -> " + id);
					context.Response.Headers["X-Upload-UploadID"] = id;
					body = new byte[0];
				}
				else
				{
					Console.WriteLine("file GET " + id);
					if (!files.TryGetValue(id, out body)) { context.Response.StatusCode = 404; body = new byte[0]; }
				}
			}
			else
			{
				var doc = new XmlDocument();
				doc.Load(request.InputStream);
				var element = (XmlElement)doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes.OfType<XmlElement>().First();
				var result = Answer(path, element);
				var text = new StringBuilder("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Header><ResultHeader xmlns=\"http://dom.gosuslugi.ru/schema/integration/base/\"><Date>")
					.Append(XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.Local)).Append("</Date><MessageGUID>").Append(Guid.NewGuid()).Append("</MessageGUID></ResultHeader></s:Header><s:Body>");
				var answer = new StringBuilder();
				using (var writer = XmlWriter.Create(answer, new XmlWriterSettings { OmitXmlDeclaration = true }))
					new XmlSerializer(result.GetType()).Serialize(writer, result);
				text.Append(answer);
				body = Encoding.UTF8.GetBytes(text.Append("</s:Body></s:Envelope>").ToString());
				context.Response.ContentType = "text/xml; charset=utf-8";
			}
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		static T Read<T>(XmlElement element)
		{
			// The request's XML signature stands first in the element; Mono's reader stops at it.
			foreach (var signature in element.GetElementsByTagName("Signature", "http://www.w3.org/2000/09/xmldsig#").OfType<XmlNode>().ToList())
				signature.ParentNode.RemoveChild(signature);
			// The signatures are removed without being checked, whereas the service verifies the
			// request's XML signature and rejects a request whose signature fails.
			return (T)new XmlSerializer(typeof(T)).Deserialize(new XmlNodeReader(element));
		}

		static void Log(string operation, params object[] named)
		{
			Console.WriteLine(operation + " " + string.Join(" ", named));
		}

		/// <summary>The answer to the request element of a SOAP body, by its name (getState by the service path).</summary>
		static object Answer(string path, XmlElement element)
		{
			switch (element.LocalName)
			{
				case "exportOrgRegistryRequest":
				{
					var ogrn = Read<ROC.exportOrgRegistryRequest>(element).SearchCriteria[0].Items[0];
					Log("exportOrgRegistry", "OGRN=" + ogrn);
					string[] org;
					if (!orgs.TryGetValue(ogrn, out org))
						return new ROC.exportOrgRegistryResult { Items = new object[] { new ROC.ErrorMessageType { ErrorCode = "INT002012", Description = "Организация с ОГРН " + ogrn + " не найдена в реестре" } } };
					return new ROC.exportOrgRegistryResult { Items = new object[] { new ROC.exportOrgRegistryResultType { orgRootEntityGUID = org[0], orgPPAGUID = org[1] } } };
				}
				case "exportNsiItemRequest":
				{
					var number = Read<NSIC.exportNsiItemRequest>(element).RegistryNumber;
					Log("exportNsiItem", "RegistryNumber=" + number);
					string[] values;
					if (!nsi.TryGetValue(number, out values))
						return new NSIC.exportNsiItemResult { Item = new NSIC.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта: справочник " + number } };
					return new NSIC.exportNsiItemResult
					{
						Item = new NSIC.NsiItemType { NsiElement = values.Skip(1).Select((v, i) => new NSIC.NsiElementType
						{
							Code = (i + 1).ToString(), GUID = new Guid(int.Parse(number), (short)i, 0, new byte[8]).ToString(), IsActual = true,
							NsiElementField = new NSIC.NsiElementFieldType[] { new NSIC.NsiElementStringFieldType { Name = values[0], Value = v } }
						}).ToArray() }
					};
				}
				case "exportDataProviderNsiItemRequest":
				case "exportDataProviderNsiPagingItemRequest":
				{
					var number = element["RegistryNumber", element.NamespaceURI].InnerText;
					var page = element["Page", element.NamespaceURI];
					Log(element.LocalName.Replace("Request", ""), "RegistryNumber=" + number + (page == null ? "" : " Page=" + page.InnerText));
					if (number == "51" && municipalServices.Count > 0)
					{
						// A registry longer than one page (NsiPageSize elements here) is given only by the paged export.
						if (page == null)
							return new GisGkhApi.NsiService.exportNsiItemResult { Item = municipalServices.Count <= NsiPageSize ? (object)new GisGkhApi.NsiService.NsiItemType { NsiElement = municipalServices.ToArray() }
								: new GisGkhApi.NsiService.ErrorMessageType { ErrorCode = "INT002000", Description = "Справочник поставщика " + number + " больше одной страницы: используйте постраничный экспорт" } };
						int n = int.Parse(page.InnerText);
						return new GisGkhApi.NsiService.exportNsiPagingItemResult { Item = new GisGkhApi.NsiService.exportNsiPagingItemResultNsiItem
						{
							NsiElement = municipalServices.Skip((n - 1) * NsiPageSize).Take(NsiPageSize).ToArray(),
							TotalItemsCount = municipalServices.Count, TotalPages = (municipalServices.Count + NsiPageSize - 1) / NsiPageSize, CurrentPage = n
						} };
					}
					// The organisation has no other registries of its own.
					var error = new GisGkhApi.NsiService.ErrorMessageType { ErrorCode = "INT002012", Description = "Нет объектов для экспорта: справочник поставщика " + number };
					if (element.LocalName == "exportDataProviderNsiItemRequest") return new GisGkhApi.NsiService.exportNsiItemResult { Item = error };
					return new GisGkhApi.NsiService.exportNsiPagingItemResult { Item = error };
				}
				case "exportSupplyResourceContractRequest":
					Log("exportSupplyResourceContractData");
					// The organisation's one supply contract, for the first house (which its charter manages too).
					return new HMS.exportSupplyResourceContractResult { Items = new object[] { new HMS.exportSupplyResourceContractResultType
					{
						ContractGUID = "c4d5e6f7-0000-4000-8000-000000004001",
						ObjectAddress = new[] { new HMS.exportSupplyResourceContractResultTypeObjectAddress { FIASHouseGuid = "0c5b2444-70a0-4932-980c-b4dc0d3f02b5" } }
					} } };
				case "exportCAChAsyncRequest":
				{
					Log("exportCAChData(async)");
					var ack = Guid.NewGuid().ToString();
					asyncResults[ack] = new HMSA.getStateResult
					{
						RequestState = 3,
						Items = new object[] { new HMSA.exportCAChResultType { Item = new HMSA.exportCAChResultTypeCharter
						{
							CharterStatus = HMSA.CharterStatus.Approved, CharterGUID = charterGuid,
							ContractObject = houses.Keys.Select(f => new HMSA.exportCAChResultTypeCharterContractObject { FIASHouseGuid = f }).ToArray()
						} } }
					};
					// The stored answer already has RequestState 3, so the first getState for this
					// ack returns the finished result. The service can answer 1 or 2 while it is
					// still processing, so a caller's polling loop is never exercised here.
					return new HMSA.AckRequest { Ack = new HMSA.AckRequestAck { MessageGUID = ack, RequestState = 1 } };
				}
				case "getStateRequest":
				{
					var guid = element.GetElementsByTagName("MessageGUID", "http://dom.gosuslugi.ru/schema/integration/base/")[0].InnerText;
					Log("getState", "MessageGUID=" + guid);
					// An unknown or repeated MessageGUID throws here and becomes an HTTP 500 with
					// an empty body through Main's catch. The service answers such a request in a
					// SOAP body instead.
					return asyncResults[guid];
				}
				case "exportCAChRequest":
				{
					// The houses are managed by the organisation's charter, unless a contract was placed for them (Contracts.cs).
					var fias = element.GetElementsByTagName("FIASHouseGuid", element.NamespaceURI)[0].InnerText;
					Log("exportCAChData", "FIASHouseGuid=" + fias);
					if (managementContracts.ContainsKey(fias)) return ContractOf(fias);
					string placed;
					if (!charters.TryGetValue(fias, out placed) && !houses.ContainsKey(fias)) return new HMS.exportCAChResult { Items = new object[] { NotFound("договоры и уставы дома " + fias) } };
					return new HMS.exportCAChResult { Items = new object[] { new HMS.exportCAChResultType { Item = new HMS.exportCAChResultTypeCharter
					{
						CharterStatus = HMS.CharterStatus.Approved, CharterGUID = placed ?? charterGuid, CharterVersionGUID = placed ?? charterGuid,
						AttachmentCharter = HeldCharter(fias).AttachmentCharter, MeetingProtocol = HeldProtocol(fias),
						ContractObject = new[] { new HMS.exportCAChResultTypeCharterContractObject { FIASHouseGuid = fias } }
					} } } };
				}
				case "exportVotingProtocolRequest":
				{
					var fias = element.GetElementsByTagName("FIASHouseGuid", element.NamespaceURI).OfType<XmlElement>().FirstOrDefault()?.InnerText;
					Log(element.LocalName.Replace("Request", ""), "FIASHouseGuid=" + fias);
					List<HMS.exportVotingProtocolResultType> held;
					if (element.LocalName == "exportVotingProtocolRequest" && protocols.TryGetValue(fias ?? "", out held)) return new HMS.exportVotingProtocolResult { Items = held.ToArray() };
					// No other protocols or agreements on common property are held for the houses.
					var error = NotFound((element.LocalName == "exportVotingProtocolRequest" ? "протоколы ОСС дома " : "договоры пользования общим имуществом дома ") + fias);
					if (element.LocalName == "exportVotingProtocolRequest") return new HMS.exportVotingProtocolResult { Items = new object[] { error } };
					return new HMS.exportStatusPublicPropertyContractResult { Item = error };
				}
				case "exportWorkingListRequest":
					return ExportWorkingList(element);
				case "exportWorkingPlanRequest":
					return ExportWorkingPlan(element);
				case "importWorkingListRequest":
					return ImportWorkingList(element);
				case "importWorkingPlanRequest":
					return ImportWorkingPlan(element);
				case "exportHouseRequest":
				{
					var fias = Read<HMS.exportHouseRequest>(element).FIASHouseGuid;
					Log("exportHouseData", "FIASHouseGuid=" + fias);
					House house;
					if (!houses.TryGetValue(fias, out house)) return new HMS.exportHouseResult { Item = NotFound("дом " + fias) };
					return new HMS.exportHouseResult
					{
						Item = new HMS.exportHouseResultType { Item = new HMS.exportHouseResultTypeApartmentHouse
						{
							BasicCharacteristicts = new HMS.HouseBasicExportType { FIASHouseGuid = fias, TotalSquare = house.Square, TotalSquareSpecified = true, UsedYear = house.Year, UsedYearSpecified = true, FloorCount = house.Floors },
						} }
					};
				}
				case "exportAccountRequest":
				{
					var fias = Read<HMS.exportAccountRequest>(element).FIASHouseGuid;
					Log("exportAccountData", "FIASHouseGuid=" + fias);
					List<HMS.exportAccountResultType> list;
					if (!accounts.TryGetValue(fias, out list) || list.Count == 0) return new HMS.exportAccountResult { Items = new object[] { NotFound("лицевые счета дома " + fias) } };
					return new HMS.exportAccountResult { Items = list.ToArray() };
				}
				case "exportMeteringDeviceDataRequest":
				{
					var fias = Read<HMS.exportMeteringDeviceDataRequest>(element).Items.OfType<string>().FirstOrDefault();
					Log("exportMeteringDeviceData", "FIASHouseGuid=" + fias);
					List<HMS.exportMeteringDeviceDataResultType> list;
					if (!devices.TryGetValue(fias, out list) || list.Count == 0) return new HMS.exportMeteringDeviceDataResult { Items = new object[] { NotFound("приборы учета дома " + fias) } };
					return new HMS.exportMeteringDeviceDataResult { Items = list.ToArray() };
				}
				case "importCharterRequest":
				{
					// A charter placed for the houses it names is kept and given back by exportCAChData.
					var placing = element.GetElementsByTagName("PlacingCharter", element.NamespaceURI).OfType<XmlElement>().FirstOrDefault();
					if (placing == null) return EditCharter(element);
					var guid = Guid.NewGuid().ToString();
					var attachments = placing.GetElementsByTagName("AttachmentCharter", element.NamespaceURI).Count;
					foreach (var fias in placing.GetElementsByTagName("FIASHouseGuid", element.NamespaceURI).OfType<XmlElement>().Select(e => e.InnerText))
					{
						Log("importCharterData", "FIASHouseGuid=" + fias, "AttachmentCharter=" + attachments);
						charters[fias] = guid;
						charterDocuments[fias] = Charter(placing);
					}
					return new HMS.ImportResult { Items = new object[] { new HMS.ImportResultCommonResult { GUID = guid } } };
				}
				case "importContractRequest": return ImportContract(element);
				case "importPublicPropertyContractRequest": return ImportPublicPropertyContract(element);
				case "exportStatusPublicPropertyContractRequest": return ExportPublicPropertyContracts(element);
				case "importVotingProtocolRequest":
				{
					var protocol = Read<HMS.importVotingProtocolRequest>(element).Protocol;
					var decisions = protocol.DecisionList ?? new HMS.ProtocolTypeDecisionList[0];
					Log("importVotingProtocol", "FIASHouseGuid=" + protocol.FIASHouseGuid, "ProtocolNum=" + protocol.ProtocolNum, "ProtocolDate=" + protocol.ProtocolDate.ToString("yyyy-MM-dd"),
						"Decisions=" + string.Join("|", decisions.Select(d => d.QuestionName + ":" + d.Agree + "/" + d.Against + "/" + d.Abstent + ":" + d.votingResume)));
					if (!houses.ContainsKey(protocol.FIASHouseGuid)) return new HMS.ImportResult { Items = new object[] { NotFound("дом " + protocol.FIASHouseGuid) } };
					if (!protocols.ContainsKey(protocol.FIASHouseGuid)) protocols[protocol.FIASHouseGuid] = new List<HMS.exportVotingProtocolResultType>();
					protocols[protocol.FIASHouseGuid].RemoveAll(p => p.ProtocolNum == protocol.ProtocolNum);
					protocols[protocol.FIASHouseGuid].Add(new HMS.exportVotingProtocolResultType { ProtocolGUID = Guid.NewGuid().ToString(), ProtocolNum = protocol.ProtocolNum, DecisionList = decisions });
					return Imported(1);
				}
				case "importMunicipalServicesRequest":
				{
					// Each main municipal service becomes (or replaces) an element of the organisation's registry 51.
					var sent = Read<GisGkhApi.NsiService.importMunicipalServicesRequest>(element).ImportMainMunicipalService ?? new GisGkhApi.NsiService.importMunicipalServicesRequestImportMainMunicipalService[0];
					foreach (var service in sent)
					{
						Log("importMunicipalServices", "MainMunicipalServiceName=" + service.MainMunicipalServiceName, "MunicipalServiceRef=" + service.MunicipalServiceRef?.Name, "OKEI=" + service.OKEI,
							"MunicipalResourceRef=" + string.Join("|", (service.MunicipalResourceRef ?? new GisGkhApi.NsiService.nsiRef[0]).Select(r => r.Name)));
						municipalServices.RemoveAll(e => e.GUID == service.ElementGuid || ((GisGkhApi.NsiService.NsiElementStringFieldType)e.NsiElementField[0]).Value == service.MainMunicipalServiceName);
						var fields = new List<GisGkhApi.NsiService.NsiElementFieldType>
						{
							new GisGkhApi.NsiService.NsiElementStringFieldType { Name = "Главная коммунальная услуга", Value = service.MainMunicipalServiceName },
							new GisGkhApi.NsiService.NsiElementNsiRefFieldType { Name = "Вид коммунальной услуги", NsiRef = new GisGkhApi.NsiService.NsiElementNsiRefFieldTypeNsiRef { NsiItemRegistryNumber = "3", Ref = service.MunicipalServiceRef } },
							new GisGkhApi.NsiService.NsiElementNsiRefFieldType { Name = "Единица измерения", NsiRef = new GisGkhApi.NsiService.NsiElementNsiRefFieldTypeNsiRef { Ref = new GisGkhApi.NsiService.nsiRef { Code = service.OKEI } } },
							new GisGkhApi.NsiService.NsiElementStringFieldType { Name = "Порядок сортировки", Value = service.Item as string }
						};
						fields.AddRange((service.MunicipalResourceRef ?? new GisGkhApi.NsiService.nsiRef[0]).Select(r => new GisGkhApi.NsiService.NsiElementNsiRefFieldType { Name = "Коммунальный ресурс", NsiRef = new GisGkhApi.NsiService.NsiElementNsiRefFieldTypeNsiRef { NsiItemRegistryNumber = "2", Ref = r } }));
						municipalServices.Add(new GisGkhApi.NsiService.NsiElementType
						{
							GUID = string.IsNullOrEmpty(service.ElementGuid) ? Guid.NewGuid().ToString() : service.ElementGuid, Code = (municipalServices.Count + 1).ToString(), IsActual = true,
							Items = new[] { DateTime.Now }, NsiElementField = fields.ToArray()
						});
					}
					// The answer has no items, with no GUID or error for each imported service,
					// whereas the service answers each element it imports.
					return new GisGkhApi.NsiService.ImportResult();
				}
				case "importHouseUORequest":
				{
					var item = Read<HMS.importHouseUORequest>(element).Item.Item;
					var created = item as HMS.importHouseUORequestApartmentHouseApartmentHouseToCreate;
					var updated = item as HMS.importHouseUORequestApartmentHouseApartmentHouseToUpdate;
					var house = created != null
						? new House { Fias = created.BasicCharacteristicts.FIASHouseGuid, Square = created.BasicCharacteristicts.TotalSquare, Year = created.BasicCharacteristicts.UsedYear, Floors = created.BasicCharacteristicts.FloorCount }
						: new House { Fias = updated.BasicCharacteristicts.FIASHouseGuid, Square = updated.BasicCharacteristicts.TotalSquare, Year = updated.BasicCharacteristicts.UsedYear, Floors = updated.BasicCharacteristicts.FloorCount };
					Log("importHouseUOData", "FIASHouseGuid=" + house.Fias, "TotalSquare=" + house.Square.ToString(System.Globalization.CultureInfo.InvariantCulture), "UsedYear=" + house.Year, "FloorCount=" + house.Floors);
					House known;
					house.Address = houses.TryGetValue(house.Fias, out known) ? known.Address : "";
					houses[house.Fias] = house;
					return Imported(1);
				}
				case "importAccountRequest":
				{
					var sent = Read<HMS.importAccountRequest>(element).Account;
					foreach (var account in sent)
					{
						var fias = account.Accommodation[0].FIASHouseGuid;
						Log("importAccountData", "FIASHouseGuid=" + fias, "AccountNumber=" + account.AccountNumber);
						// An unknown house ends the whole request at once. Accounts already
						// handled in this loop stay stored and later ones are skipped, whereas the
						// service answers each account on its own.
						if (!houses.ContainsKey(fias)) return new HMS.ImportResult { Items = new object[] { NotFound("дом " + fias) } };
						if (!accounts.ContainsKey(fias)) accounts[fias] = new List<HMS.exportAccountResultType>();
						accounts[fias].RemoveAll(a => a.AccountNumber == account.AccountNumber);
						// Only the number, GUID, today's date as creation date and an empty payer
						// are kept. The squares, number of residents and payer that were sent are
						// dropped, so exportAccountData gives back less than was imported, unlike
						// the service.
						accounts[fias].Add(new HMS.exportAccountResultType { AccountNumber = account.AccountNumber, AccountGUID = account.AccountGUID ?? Guid.NewGuid().ToString(), CreationDate = DateTime.Today, PayerInfo = new HMS.AccountTypePayerInfo() });
					}
					return Imported(sent.Length);
				}
				case "importMeteringDeviceDataRequest":
				{
					var sent = Read<HMS.importMeteringDeviceDataRequest>(element);
					if (!houses.ContainsKey(sent.FIASHouseGuid)) return new HMS.ImportResult { Items = new object[] { NotFound("дом " + sent.FIASHouseGuid) } };
					if (!devices.ContainsKey(sent.FIASHouseGuid)) devices[sent.FIASHouseGuid] = new List<HMS.exportMeteringDeviceDataResultType>();
					foreach (var device in sent.MeteringDevice)
					{
						var data = device.DeviceDataToCreate ?? device.DeviceDataToUpdate;
						Log("importMeteringDeviceData", "FIASHouseGuid=" + sent.FIASHouseGuid, "MeteringDeviceNumber=" + data.MeteringDeviceNumber, "MeteringDeviceStamp=" + data.MeteringDeviceStamp);
						devices[sent.FIASHouseGuid].RemoveAll(d => d.MeteringDeviceVersionGUID == device.MeteringDeviceVersionGUID || d.BasicChatacteristicts.MeteringDeviceNumber == data.MeteringDeviceNumber);
						// The device data is stored as sent with a new version GUID each time. A
						// device sent for update therefore gets a different version GUID on every
						// import.
						devices[sent.FIASHouseGuid].Add(new HMS.exportMeteringDeviceDataResultType { MeteringDeviceVersionGUID = Guid.NewGuid().ToString(), StatusRootDoc = HMS.exportMeteringDeviceDataResultTypeStatusRootDoc.Active, BasicChatacteristicts = data });
					}
					return Imported(sent.MeteringDevice.Length);
				}
				case "importPaymentDocumentRequest": return ImportPaymentDocuments(element);
				case "exportPaymentDocumentRequest": return ExportPaymentDocuments(element);
				case "importSupplierNotificationsOfOrderExecutionRequest": return ImportNotifications(element);
				case "exportNotificationsOfOrderExecutionRequest": return ExportNotifications(element);
				case "importAcknowledgmentRequest": return ImportAcknowledgments(element);
			}
			throw new NotSupportedException("operation " + element.LocalName + " at " + path);
		}
	}
}
