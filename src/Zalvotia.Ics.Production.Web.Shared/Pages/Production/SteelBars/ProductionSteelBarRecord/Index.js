$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/steel-bar-records',
        columns: [
            { title: l('ProductionSteelBarRecordDeviceNo'), data: 'deviceNo' },
            { title: l('ProductionReboundRecordRecordTime'), data: 'recordTime', render: production.time },
            { title: l('ProductionSteelBarRecordRecordType'), data: 'recordType', render: production.enumText('ProductionSteelBarRecordType') },
            { title: l('ProductionSteelBarRecordPointCount'), data: 'pointCount' },
            { title: l('ProductionSteelBarRecordPassRate'), data: 'passRate' }
        ],
        actions: [{ text: l('Detail'), url: '/Production/SteelBars/ProductionSteelBarRecord/DetailModal' }]
    });
});
