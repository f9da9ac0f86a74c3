<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="categories-list">
		<div class="categories-list">
			<xsl:for-each select="items/item">
				<div class="category">
					<xsl:apply-templates select="thumbnail-image"/>
					<h3><xsl:value-of select="@title"/></h3>
					<div class="description"><xsl:value-of select="description"/></div>
				</div>
			</xsl:for-each>
		</div>
	</xsl:template>
</xsl:stylesheet>
