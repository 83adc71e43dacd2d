$(function () {
    var l = abp.localization.getResource('Production');
    production.list({
        url: '/api/production/components',
        input: { currentState: 3 },
        columns: production.componentColumns.concat([{ title: l('ProductionComponentPlanTime'), data: 'planTime', render: production.date }]),
        actions: [{ text: l('PouringOrder'), url: '/PouringOrders/ProductionPouringOrderRecord/Submit/SubmitModal' }]
    });
});
