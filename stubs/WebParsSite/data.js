// Stand-in data of the Reforma GKH site (house.html): the organisation the signed-in user manages, its houses with
// their site ids, and the records already on the site (the organisation's violations, the land plot's cadastral
// numbers of each house) that an export deletes before it writes its own.
var SITE = {
  organisations: [{ inn: "5003000003", name: "ООО «Тестовая УК»" }],
  houses: [
    { id: "8100001", address: "г. Пример, ул. Примерная, д. 1", cadastral: ["50:01:0000001:11", "50:01:0000001:12"] },
    { id: "8100002", address: "г. Город, ул. Лесная, д. 1", cadastral: ["50:02:0000002:21", "50:02:0000002:22"] }
  ],
  disturbances: ["Предписание ГЖИ № 1", "Предписание ГЖИ № 2", "Предписание ГЖИ № 3", "Протокол № 4", "Протокол № 5"]
};
