$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/rebound-records',
        columns: [
            { title: l('ProductionReboundRecordDeviceNo'), data: 'deviceNo' },
            { title: l('ProductionReboundRecordRecordTime'), data: 'recordTime', render: production.time },
            { title: l('ProductionReboundRecordAverageValue'), data: 'averageValue' },
            { title: l('ProductionReboundRecordStrength'), data: 'strength' }
        ],
        actions: [{ text: l('Detail'), url: '/Production/Rebounds/ProductionReboundRecord/DetailModal' }]
    });
});
