$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 5 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentPouringEndTime'), data: 'pouringEndTime', render: production.time }]),
        actions: [{ text: l('StartSprayCuring'), url: '/Production/SprayCurings/Submit/StartSubmitModal' }]
    });
});
